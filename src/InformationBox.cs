/*
 * Fills three labels from the saved CURRENT_MISSION: the mission number, the next mission's number
 * and the kill target. For missions 1 to 4 the target is 5, 10, 15 and 20, matching the thresholds
 * IntractionBox uses to unlock the next mission. For Mission5 or any other value the labels keep
 * their scene text.
 */
using UnityEngine;

public class InformationBox : MonoBehaviour {

	public GUIText missiontext,killtext;
	string mission;
	
	public GUIText current_mission;
	// Use this for initialization
	void Start () {
		mission = PlayerPrefs.GetString (Utils.CURRENT_MISSION);
		
		if (mission.Equals ("Mission1")) {
			current_mission.text = "1";
			missiontext.text = "2";
			killtext.text = "5";
		} else if (mission.Equals ("Mission2")) {
			missiontext.text = "3";
			current_mission.text = "2";
			killtext.text = "10";
		} else if (mission.Equals ("Mission3")) {
			missiontext.text = "4";
			current_mission.text = "3";
			killtext.text = "15";
		} else if (mission.Equals ("Mission4")) {
			current_mission.text = "4";
			missiontext.text = "5";
			killtext.text = "20";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			
			for (int i = 0; i < Input.touchCount; i++) {    
				Touch touch = Input.GetTouch (i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest (touch.position)) {   
				} else if (touch.phase == TouchPhase.Ended) {
					if (GetComponent<GUITexture>().HitTest (touch.position)) {      
						return;
					}
				}
			}
		}
	}
}
