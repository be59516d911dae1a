/*
 * Shows which mission was just unlocked and reacts to taps on its own GUITexture.
 */
using UnityEngine;

public class congratsBox : MonoBehaviour {

	public GUIText UnlockedMission;
	string mission;
	// Use this for initialization
	void Start () {
		mission = PlayerPrefs.GetString (Utils.CURRENT_MISSION);


		// Maps the saved current mission to the next mission's number, e.g. Mission2 shows 3;
		// Mission5 or any other value leaves the text as set in the scene.
		if (mission.Equals ("Mission1")) {
						UnlockedMission.text="2";
				} else if (mission.Equals ("Mission2")) {
			UnlockedMission.text="3";
				}else if (mission.Equals ("Mission3")) {
			UnlockedMission.text="4";
				}else if (mission.Equals ("Mission4")) {
			UnlockedMission.text="5";
		
		}



	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0)   // touch starts
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				
				Touch touch = Input.GetTouch(i);
				
				
				if(touch.phase == TouchPhase.Began && 
				   GetComponent<GUITexture>().HitTest(touch.position))
				{
				}
			
				
				// Only a touch that ends over this element calls ApplyAction, so a finger dragged
				// off before lifting does nothing.
				if(touch.phase == TouchPhase.Ended && 
				   GetComponent<GUITexture>().HitTest(touch.position))
				{
					ApplyAction();
					
				}
			}
		}
		
	
	
	}

	void ApplyAction(){
	}
}
