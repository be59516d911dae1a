/*
 * Checks each frame whether the current mission has earned the next one. If it has, it marks that
 * mission unlocked, shows the congratulations box, hides the UI panel and pauses time until
 * GameBtn's Cross button restores it.
 */
using UnityEngine;

public class IntractionBox : MonoBehaviour {

	public GameObject requirmentBox;
	public GameObject congrtsBox;
	
	public GameObject UIPanel;

	string currentmission;
	
	void Start () {
		PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT,0);
		PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT,0);
		PlayerPrefs.GetInt(Utils.MISSION3_KILL_COUNT,0);
		PlayerPrefs.GetInt(Utils.MISSION4_KILL_COUNT,0);
		PlayerPrefs.GetInt (Utils.MISSION1_KILL_COUNT, 0);
		PlayerPrefs.GetString (Utils.MISSION1_STATUS, "Unlocked");
		PlayerPrefs.GetString (Utils.MISSION2_STATUS, "Locked");
		PlayerPrefs.GetString (Utils.MISSION3_STATUS, "Locked");
		PlayerPrefs.GetString (Utils.MISSION4_STATUS, "Locked");
		PlayerPrefs.GetString (Utils.MISSION5_STATUS, "Locked");		
		// The mission name is read once here, so a later change to CURRENT_MISSION during the
		// scene is not seen.
		currentmission = PlayerPrefs.GetString (Utils.CURRENT_MISSION);	
	}
	

	void Update () {

		// Requiring the next mission to still be "Locked" makes each unlock fire once, because
		// after the status is set the condition fails on later frames. For example, the 10th kill
		// in Mission2 brings MISSION2_KILL_COUNT to 10 and unlocks Mission3.
		if (currentmission.Equals ("Mission1") && PlayerPrefs.GetString (Utils.MISSION2_STATUS).Equals ("Locked")
		    && PlayerPrefs.GetInt (Utils.MISSION1_KILL_COUNT) >= 5) {
			PlayerPrefs.SetString (Utils.MISSION2_STATUS, "Unlocked");
			congrtsBox.SetActive (true);
			UIPanel.SetActive(false);		
			Time.timeScale = 0;
		}

		else if (currentmission.Equals ("Mission2") && PlayerPrefs.GetString (Utils.MISSION3_STATUS).Equals ("Locked")
		    && PlayerPrefs.GetInt (Utils.MISSION2_KILL_COUNT) >= 10) {
			PlayerPrefs.SetString (Utils.MISSION3_STATUS, "Unlocked");
			congrtsBox.SetActive (true);
			UIPanel.SetActive(false);
			Time.timeScale = 0;
		} else if (currentmission.Equals ("Mission3") && PlayerPrefs.GetString (Utils.MISSION4_STATUS).Equals ("Locked")
		    && PlayerPrefs.GetInt (Utils.MISSION3_KILL_COUNT) >= 15) {
			PlayerPrefs.SetString (Utils.MISSION4_STATUS, "Unlocked");
			congrtsBox.SetActive (true);
			UIPanel.SetActive(false);
			Time.timeScale = 0;
		} else if (currentmission.Equals ("Mission4") && PlayerPrefs.GetString (Utils.MISSION5_STATUS).Equals ("Locked")
		    && PlayerPrefs.GetInt (Utils.MISSION4_KILL_COUNT) >= 20) {
			PlayerPrefs.SetString (Utils.MISSION5_STATUS, "Unlocked");
			congrtsBox.SetActive (true);
			UIPanel.SetActive(false);
			Time.timeScale = 0;
		}
	}
}
