/*
 * Drives one mission button on a mission selection screen; the btns value says which of five
 * missions it stands for. Start plays or stops the music by the sound setting, highlights the
 * button whose GameObject name matches the stored current mission, and hides the lock overlay of
 * each mission whose previous mission has enough kills. A touch ending on this button, or a mouse
 * click, runs ActionUp, which sets the mission and Status fields and redraws the highlight.
 * unlockMission then reads those fields, stores the current mission when it is unlocked and loads
 * the scene of that name. All lasting state lives in PlayerPrefs.
 */
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class SelectMission : MonoBehaviour {
	#region public
	/// <summary>
	/// Indexed in parallel with Missions and requirement_window: entry i belongs to Missions[i].
	/// </summary>
	public Texture[] normal_texture;
	public Texture[] selected_texture;
	public GameObject Loading_window;
	public GameObject[] requirement_window;
	/// <summary>
	/// Buttons are matched by GameObject name against strings such as "Mission3", so each name must
	/// equal the one ActionUp assigns.
	/// </summary>
	public GameObject[] Missions;
	public AudioSource btn_sound;
	public AudioSource BG_music;
	/// <summary>
	/// Status and mission are set by ActionUp and read by unlockMission, which must run after them.
	/// </summary>
	private string Status;
	private string mission;

	public enum Missionnum {Mission1,Mission2,Mission3,Mission4,Mission5};
	public Missionnum btns = new Missionnum();
	/// <summary>
	/// Lock overlays: index k covers mission k+1 and is hidden once that mission is unlocked.
	/// </summary>
	public GameObject[] Missionlock;
	#endregion

	private void Start() {
			
			if (PlayerPrefs.GetInt(Utils.Sound) == 1) {
				BG_music.Play();
			} else {
				BG_music.Stop();
			}
			PlayerPrefs.GetString(Utils.MISSION1_STATUS,"Unlocked");
			PlayerPrefs.GetString(Utils.MISSION2_STATUS,"Locked");
			PlayerPrefs.GetString(Utils.MISSION3_STATUS,"Locked");
			PlayerPrefs.GetString(Utils.MISSION4_STATUS,"Locked");
			PlayerPrefs.GetString(Utils.MISSION5_STATUS,"Locked");
			// Defaults to "Mission1" when nothing has been stored yet.
			mission = PlayerPrefs.GetString(Utils.CURRENT_MISSION,"Mission1");
			Missionlock[0].SetActive(false);
			// Example: a stored "Mission3" with Missions[2] named "Mission3" gives index 2 its
			// selected texture, and every other index its normal texture with its requirement
			// window hidden; a name matching no button changes nothing.
			for (int i = 0; i < Missions.Length; i++) {
				if (mission.Equals(Missions[i].name)) {
					Missions[i].GetComponent<GUITexture>().texture = selected_texture[i];
					// Writing the matched name back persists the default, so a first run stores
					// "Mission1".
					PlayerPrefs.SetString(Utils.CURRENT_MISSION, Missions[i].name);
					for (int j = 0; j < Missions.Length; j++) {
						if (j != i) {
							Missions[j].GetComponent<GUITexture>().texture = normal_texture[j];
							requirement_window[j].SetActive(false);
						}
					}
				}
			}
			
			
			// Mission n+1 unlocks when mission n has at least 5n kills: 5, 10, 15, 20. A missing
			// kill count reads as 0 and keeps the mission locked; this pass only unlocks and never
			// locks again.
			if (PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT)>=5) {
				PlayerPrefs.SetString(Utils.MISSION2_STATUS,"Unlocked");
				Missionlock[1].SetActive(false);
			}
			if (PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT)>=10) {
				PlayerPrefs.SetString(Utils.MISSION3_STATUS,"Unlocked");
				Missionlock[2].SetActive(false);
				
			}
			if (PlayerPrefs.GetInt(Utils.MISSION3_KILL_COUNT)>=15) {
				PlayerPrefs.SetString(Utils.MISSION4_STATUS,"Unlocked");
				Missionlock[3].SetActive(false);
			}
			if (PlayerPrefs.GetInt(Utils.MISSION4_KILL_COUNT)>=20) {
				PlayerPrefs.SetString(Utils.MISSION5_STATUS,"Unlocked");
				Missionlock[4].SetActive(false);
			}
			
			
		}
	/// <summary>
	/// Plays the click only when the Sound preference is 1; any other value, including a missing
	/// key read as 0, keeps it silent.
	/// </summary>
	private void play_btn_sound() {
			if(PlayerPrefs.GetInt(Utils.Sound)==1){
				btn_sound.Play ();
			}

		}

	private void Update() {

			// A touch that begins on the button plays the click sound; one that ends on it runs
			// ActionUp, even if it began elsewhere.
			if (Input.touchCount>0)
			{
							
				for (int i = 0; i <Input.touchCount ; i++) {
								
					Touch tc = Input.GetTouch(i);
								
								
								
					if(tc.phase == TouchPhase.Began)
						
					{
						if(GetComponent<GUITexture>().HitTest(tc.position))//touch to any one button
						{
							play_btn_sound();
						}
						
					}
					if(tc.phase == TouchPhase.Ended)
					{
						if(GetComponent<GUITexture>().HitTest(tc.position))
						{
							ActionUp();
						}
					}
								
				}
			}
			
			// Escape returns to the Home scene.
			if (Input.GetKeyDown(KeyCode.Escape))
				Application.LoadLevel("Home");
		}
	private void OnMouseEnter() {//desktop selected 
			play_btn_sound();
		}
	private void OnMouseExit() {//desktop normal
		}
	private void OnMouseUp() {//desktop btns actions click desktop
			ActionUp();

		}

	/// <summary>
	/// Applies a press of this button: records the chosen mission and its lock status, redraws the
	/// selection, then hands over to unlockMission.
	/// </summary>
	private void ActionUp() { 
			// Music already playing goes on; Play would restart it.
			if (PlayerPrefs.GetInt(Utils.Sound) == 1) {
				if (!BG_music.isPlaying) BG_music.Play();
			} else {
				BG_music.Stop();
			}
			
			// Mission1 is always unlocked. For the others the status is rewritten from the
			// previous mission's kill count, and mission is set whatever the result; example:
			// Mission4 with 14 kills in Mission3 stores "Locked", so Status is "Locked" and
			// mission is "Mission4".
			switch(btns){
				
			case Missionnum.Mission1://mission1
				mission = "Mission1";
				PlayerPrefs.SetString(Utils.MISSION1_STATUS,"Unlocked");
				Status = PlayerPrefs.GetString(Utils.MISSION1_STATUS);
				Missionlock[0].SetActive(false);
				
				break;
			case Missionnum.Mission2://mission2
				
				if (PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT)>=5) {
					PlayerPrefs.SetString(Utils.MISSION2_STATUS,"Unlocked");
					Missionlock[1].SetActive(false);
					mission = "Mission2";
					Status = PlayerPrefs.GetString(Utils.MISSION2_STATUS);
				}
				else
				{
					PlayerPrefs.SetString(Utils.MISSION2_STATUS,"Locked");
				}
				mission = "Mission2";
				Status = PlayerPrefs.GetString(Utils.MISSION2_STATUS);
				
				break;
			case Missionnum.Mission3://mission3
				
				
				if (PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT)>=10) {
					PlayerPrefs.SetString(Utils.MISSION3_STATUS,"Unlocked");
					Missionlock[2].SetActive(false);
					mission = "Mission3";
					Status = PlayerPrefs.GetString(Utils.MISSION3_STATUS);
				}
				else
				{
					PlayerPrefs.SetString(Utils.MISSION3_STATUS,"Locked");
				}
				mission = "Mission3";
				Status = PlayerPrefs.GetString(Utils.MISSION3_STATUS);
				
				
				break;
			case Missionnum.Mission4://mission4
				
				if (PlayerPrefs.GetInt(Utils.MISSION3_KILL_COUNT)>=15) {
					PlayerPrefs.SetString(Utils.MISSION4_STATUS,"Unlocked");
					Missionlock[3].SetActive(false);
					mission = "Mission4";
					Status = PlayerPrefs.GetString(Utils.MISSION4_STATUS);
				}
				else
				{
					PlayerPrefs.SetString(Utils.MISSION4_STATUS,"Locked");
				}
				mission = "Mission4";
				Status = PlayerPrefs.GetString(Utils.MISSION4_STATUS);
				
				break;
			case Missionnum.Mission5://mission5
				
				
				if (PlayerPrefs.GetInt(Utils.MISSION4_KILL_COUNT)>=20) {
					PlayerPrefs.SetString(Utils.MISSION5_STATUS,"Unlocked");
					Missionlock[4].SetActive(false);
					mission = "Mission5";
					Status = PlayerPrefs.GetString(Utils.MISSION5_STATUS);
				}
				else
				{
					PlayerPrefs.SetString(Utils.MISSION5_STATUS,"Locked");
				}
				mission = "Mission5";
				Status = PlayerPrefs.GetString(Utils.MISSION5_STATUS);
				break;
				
			}
			
			
			// The chosen button is highlighted and, unless it is Mission1, its requirement window
			// is opened; unlockMission runs inside the match, before the other buttons are reset.
			for (int i = 0; i < Missions.Length; i++) {
				if (mission.Equals(Missions[i].name)) {
					Missions[i].GetComponent<GUITexture>().texture = selected_texture[i];
					mission = Missions[i].name;
					
					if(mission!="Mission1"){
						requirement_window[i].SetActive(true);
					}
					
					unlockMission();
					
					for (int j = 0; j < Missions.Length; j++) {
						if (j != i) {
							Missions[j].GetComponent<GUITexture>().texture = normal_texture[j];
							requirement_window[j].SetActive(false);
						}
					}
				}
			}
	
		}
	/// <summary>
	/// Only an unlocked choice becomes CURRENT_MISSION; a locked one leaves the stored mission as
	/// it was. Example: choosing an unlocked Mission3 stores "Mission3", hides its overlay and
	/// loads the scene named "Mission3"; choosing a locked Mission3 loads nothing and leaves its
	/// requirement window open.
	/// </summary>
	private void unlockMission(){
			if(Status.Equals("Unlocked")){
				PlayerPrefs.SetString(Utils.CURRENT_MISSION, mission);
			}
			
			if (PlayerPrefs.GetString(Utils.MISSION1_STATUS) == "Unlocked") {
				Missionlock[0].SetActive(false);
			}
			if (PlayerPrefs.GetString(Utils.MISSION2_STATUS) == "Unlocked") {
				Missionlock[1].SetActive(false);
			}
			if (PlayerPrefs.GetString(Utils.MISSION3_STATUS) == "Unlocked") {
				Missionlock[2].SetActive(false);
			}
			if (PlayerPrefs.GetString(Utils.MISSION4_STATUS) == "Unlocked") {
				Missionlock[3].SetActive(false);
			}
			if (PlayerPrefs.GetString(Utils.MISSION5_STATUS) == "Unlocked") {
				Missionlock[4].SetActive(false);
			}
			{
				// At most one branch matches, since mission holds a single name, and the scene
				// name comes from CURRENT_MISSION, which equals mission whenever the matching
				// status is "Unlocked".
				if (PlayerPrefs.GetString(Utils.MISSION1_STATUS) == "Unlocked" && mission == "Mission1") {
					
					// StartCoroutine runs showLoading up to its first yield at once, so the
					// loading window is moved before the scene load is requested.
					StartCoroutine(showLoading());
					Application.LoadLevel(PlayerPrefs.GetString(Utils.CURRENT_MISSION));
				}
				if (PlayerPrefs.GetString(Utils.MISSION2_STATUS) == "Unlocked" && mission == "Mission2") {
					
					StartCoroutine(showLoading());
					Application.LoadLevel(PlayerPrefs.GetString(Utils.CURRENT_MISSION));
				}
				
				if (PlayerPrefs.GetString(Utils.MISSION3_STATUS) == "Unlocked" && mission == "Mission3") {
					
					
					StartCoroutine(showLoading());
					Application.LoadLevel(PlayerPrefs.GetString(Utils.CURRENT_MISSION));
				}
				
				if (PlayerPrefs.GetString(Utils.MISSION4_STATUS) == "Unlocked" && mission == "Mission4") {
					
					
					StartCoroutine(showLoading());
					Application.LoadLevel(PlayerPrefs.GetString(Utils.CURRENT_MISSION));
				}
				
				if (PlayerPrefs.GetString(Utils.MISSION5_STATUS) == "Unlocked" && mission == "Mission5") {
					
					StartCoroutine(showLoading());
					Application.LoadLevel(PlayerPrefs.GetString(Utils.CURRENT_MISSION));
				}
				
				
			}
			
			
		}
	private IEnumerator showLoading() {
			Loading_window.transform.position = new Vector3(0.5f, 0.5f, 15);
			// Nothing follows the wait, so the move is the coroutine's only effect.
			yield return new WaitForSeconds(1f);
		}
}
