using UnityEngine;

/// <summary>
/// Shows the saved money total and refreshes it every frame.
/// </summary>
public class UsersCueerncy : MonoBehaviour {
	
	public GUIText dollars;
	public int totalDollars;
	int dollar;
	// Use this for initialization
	void Start () {
		PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR, 0);
		totalDollars = PlayerPrefs.GetInt (Utils.TOTAL_DOLLAR, 0);
		dollars.text = " " + totalDollars;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-read each frame so the label follows spending or earning done elsewhere.
		totalDollars = PlayerPrefs.GetInt (Utils.TOTAL_DOLLAR, 0);
		dollars.text = " " + totalDollars;
	}

}
