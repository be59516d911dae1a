/*
 * Drives one menu button: each instance has its btns value set in the inspector, highlights on
 * touch or mouse hover, plays a click when sound is enabled, and on release performs the action
 * for that value. Start seeds PlayerPrefs with first-run defaults once, then starts or stops the
 * background music from the saved sound flag. ActionUp re-applies that flag, then either opens a
 * web page or shows the loading window and loads another scene.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class mainmenu : MonoBehaviour {
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	
    public AudioSource audio_source;
    public AudioSource BG_music;
	public Status btns;
	
	
	/// <summary>
	/// One value per menu action; ActionUp switches on it, so a new button type needs both a value
	/// here and a case there.
	/// </summary>
	public enum Status{
		Play,Tanks,selectMission,Rate,More,Facebook, Battle, Back
	}
	

	public GameObject Loading_window;
		
	// Use this for initialization
	void Start () {
		
		PlayerPrefs.GetInt(Utils .SET,0);


		// GetInt with no default returns 0 when the key is absent, so a fresh install takes this
		// branch once, before SET becomes 1.
		if (PlayerPrefs.GetInt (Utils.SET) == 0) {
			
			/**

				Setting default values when playing the game for the first time

			**/

			PlayerPrefs.SetInt(Utils .TANK_NO,0);
			PlayerPrefs.SetInt(Utils .KILL_COUNT,0);
			PlayerPrefs.SetInt(Utils .TOTAL_DOLLAR,0);
			PlayerPrefs.SetInt(Utils .Sound,1);
			PlayerPrefs.SetInt(Utils.MISSION1_KILL_COUNT,0);
			PlayerPrefs.SetInt(Utils.MISSION2_KILL_COUNT,0);
			PlayerPrefs.SetInt(Utils.MISSION3_KILL_COUNT,0);
			PlayerPrefs.SetInt(Utils.MISSION4_KILL_COUNT,0);
			
			PlayerPrefs.SetString(Utils.CurrentTANK,"Panzer");
			PlayerPrefs.SetString(Utils.SELECTEDBTN,"Mission");
			PlayerPrefs.SetString(Utils.CURRENT_MISSION,"Mission1");
			
			PlayerPrefs.SetString(Utils.TankA_STATUS,"Unlocked");
			PlayerPrefs.SetString(Utils.TankB_STATUS,"Locked");
			PlayerPrefs.SetString(Utils.TankC_STATUS,"Locked");
			

			// Only Mission1 and TankA start unlocked here.
			PlayerPrefs.SetString(Utils.MISSION2_STATUS,"Locked");
			PlayerPrefs.SetString(Utils.MISSION3_STATUS,"Locked");
			PlayerPrefs.SetString(Utils.MISSION4_STATUS,"Locked");
			PlayerPrefs.SetString(Utils.MISSION5_STATUS,"Locked");
			PlayerPrefs.SetString(Utils.MISSION1_STATUS,"Unlocked");
			
			PlayerPrefs.SetInt(Utils .SET,1);
		}
		
		PlayerPrefs.GetInt(Utils.Sound,1);
		PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR,0);

		if (PlayerPrefs.GetInt(Utils.Sound) == 1) {
			BG_music.Play();
				} else {
					BG_music.Stop();
				}
		
		
	}
	
	/// <summary>
	/// Click feedback is silent when the saved Sound flag is anything other than 1.
	/// </summary>
	void play_btn_sound(){
		
		if (PlayerPrefs.GetInt(Utils.Sound)==1) {
			audio_source.Play();
		}
		
	}
	// Update is called once per frame
	void Update () {
		
		
		
		if (Input.touchCount > 0)   // touch starts
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				
				Touch touch = Input.GetTouch(i);
				
				
				// Began over the button shows the pressed texture and clicks; Ended over it
				// restores the normal texture and runs the action.
				if(touch.phase == TouchPhase.Began && 
				   GetComponent<GUITexture>().HitTest(touch.position))
				{
					GetComponent<GUITexture>().texture = selectr_texture;
					play_btn_sound();
				}
			
				
				if(touch.phase == TouchPhase.Ended && 
				   GetComponent<GUITexture>().HitTest(touch.position))
				{
					
					GetComponent<GUITexture>().texture = normal_texture;
					ActionUp();
					
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// The mouse handlers give the same hover and release behaviour as touch when the game runs
	/// with a pointer.
	/// </summary>
	void OnMouseEnter(){
		play_btn_sound();
		
		GetComponent<GUITexture>().texture = selectr_texture;
	}
	
	void OnMouseExit(){
		
		GetComponent<GUITexture>().texture = normal_texture;
		
	}
	
	
	void OnMouseUp(){
		
		
		ActionUp();
		
	}
	
	
	
	void ActionUp(){
		
		

		// Sound on plays the background music (going on if it already plays), and sound off
		// stops it.
		if (PlayerPrefs.GetInt(Utils.Sound)==1) {
				// Checking isPlaying keeps the music from restarting at the beginning on every
				// button press.
				if (!BG_music.isPlaying) BG_music.Play();
			} else {
					BG_music.Stop();
				}
		
		
	    switch(btns){
	    case Status.Play:
			
			PlayerPrefs.SetString(Utils.SELECTEDBTN,"Mission");
			
			
			// StartCoroutine runs showLoading up to its first yield at once, so the loading window
			// is already on screen before LoadLevel is called.
			StartCoroutine(showLoading());
			Application.LoadLevel ("SelectMission");
			
		    break;
			
	    // Rate, More and Facebook only open an external page; no scene is loaded.
	    case Status.Rate:
		
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tankgame");
			
	    	break;
			
	    case Status.More:
		
			
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
						break;
			
			
	    case Status.Facebook:
		
		
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
			
	    	break;

			
		case Status.Tanks:
			
			StartCoroutine(showLoading());
			PlayerPrefs.SetString(Utils.SELECTEDBTN,"Tanks");
			Application.LoadLevel("GARAGE");
			break;
			
		case Status.selectMission:
			
			StartCoroutine(showLoading());
			PlayerPrefs.SetString(Utils.SELECTEDBTN,"Mission");
			Application.LoadLevel("SelectMission");
			break;
			
		case Status.Battle:
			
			StartCoroutine(showLoading());
			// Loads the scene whose name is stored under CURRENT_MISSION, which is Mission1 after
			// the first launch.
			Application.LoadLevel(PlayerPrefs.GetString(Utils.CURRENT_MISSION));
			break;
			
		case Status.Back:
			
			StartCoroutine(showLoading());
			Application.LoadLevel("Home");
			break;
	    	
		}
	}

			
			bool IsMobile(){

			// True only on Android; every other platform, including iOS, returns false.
			return (Application.platform==RuntimePlatform.Android);
		
			}	
	
	
	


	IEnumerator showLoading(){
		
		// GUITexture positions use viewport coordinates, so 0.5,0.5 centres the window; z 15 sets
		// its draw order among other GUI elements.
		Loading_window.transform.position = new Vector3(0.5f,0.5f,15) ;
		
		yield return new WaitForSeconds(1.0f);
		
	}
	
}
