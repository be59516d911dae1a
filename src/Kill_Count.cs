using UnityEngine;

public class Kill_Count : MonoBehaviour {
	public GUIText kill_count;

	int kills;
	// Use this for initialization
	void Start () {

		kills = PlayerPrefs.GetInt (Utils.KILL_COUNT, 0);
		kill_count.text = "" + kills;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Polled each frame because EnemyDeath writes the total straight to PlayerPrefs.
		kills = PlayerPrefs.GetInt (Utils.KILL_COUNT, 0);
		kill_count.text = "" + kills;
	}
}
