/*
 * Sets each unlock button's opacity once at start from the stored kill count and dollar total.
 */
using UnityEngine;

public class UnlockBtn : MonoBehaviour {
	
	public GUITexture[] unlockbtn;
	
	// Use this for initialization
	void Start () {
	
		// Both thresholds must be met; missing keys read as 0, which leaves the button at the
		// faint 0.094 alpha instead of 0.5.
		if(PlayerPrefs.GetInt(Utils.KILL_COUNT) >= 250 && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 2500)
			unlockbtn[0].color = new Color(0.5f,0.5f,0.5f,0.5f);
		else
			unlockbtn[0].color = new Color(0.5f,0.5f,0.5f,0.094f);
		
		if(PlayerPrefs.GetInt(Utils.KILL_COUNT) >= 500 && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 5000)
			unlockbtn[1].color = new Color(0.5f,0.5f,0.5f,0.5f);
		else
			unlockbtn[1].color = new Color(0.5f,0.5f,0.5f,0.094f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
