using UnityEngine;

public class PlayerScore : MonoBehaviour {

	//total kills
	public GUIText Kills;
	//How many tanks the player has destroyed
	private int totalkills = 0;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt(Utils.PLAYERSCORE,0);
		totalkills = PlayerPrefs.GetInt(Utils.PLAYERSCORE);
		Kills.text = " " + totalkills;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// Polled from PlayerPrefs, so any script writing PLAYERSCORE updates the shown count.
		totalkills = PlayerPrefs.GetInt (Utils.PLAYERSCORE);
		Kills.text = " " + totalkills;
	}
}
