/*
 * Records the loaded scene's name as CURRENT_MISSION, which EnemyDeath, InformationBox and
 * IntractionBox read, so scenes named Mission1 to Mission5 each select their own kill counter. The
 * label shows that counter at start and is refreshed every frame, so kills credited by EnemyDeath
 * appear at once. Any other scene name leaves the label unchanged. Escape loads SelectMission.
 */
using UnityEngine;

public class MissionKills : MonoBehaviour {

	public GUIText missionkills;
	string mission;

	// Use this for initialization
	void Start () {

		// This overwrites the mission key on every scene start, so a scene not named Mission1 to
		// Mission5 adds to no per-mission counter in EnemyDeath while it is loaded.
		PlayerPrefs.SetString (Utils.CURRENT_MISSION, Application.loadedLevelName);

		if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission1")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT);

		} else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission2")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT);
			
		} else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission3")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION3_KILL_COUNT);
			
		} else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission4")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION4_KILL_COUNT);
			
		}else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission5")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION5_KILL_COUNT);
			
		}

	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("SelectMission");
		}

		if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission1")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT);
			
		} else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission2")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT);
			
		} else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission3")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION3_KILL_COUNT);
			
		} else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission4")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION4_KILL_COUNT);
			
		}else if (PlayerPrefs.GetString (Utils.CURRENT_MISSION).Equals ("Mission5")) {
			
			missionkills.text = "" + PlayerPrefs.GetInt(Utils.MISSION5_KILL_COUNT);
			
		}
	}

}
