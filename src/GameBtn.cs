/*
 * Drives one on-screen GUITexture button whose Panelbtn value selects its action in ActionUp:
 * return to Home, restart or advance the level, pause, resume, or close the mission boxes. A touch
 * that begins on the button shows the selected image and plays the click sound. The action runs
 * only if that touch also ends on the button, or when a mouse press on it is released. Escape
 * loads SelectMission from any button.
 */
using UnityEngine;
using System.Collections;

public class GameBtn : MonoBehaviour {

	public Texture2D normal_texture,selectr_texture;
	public AudioSource audio_source;
	public enum Btns{Mainmenu,Resume,Pause,Restart,Next,Cross};
	
	public Btns Panelbtn;
	
	
	public GameObject RequiementBox,CongrtsBox;
	public GameObject GameOverPanel,Loading_window,Pausepanel,UIpanel;	
	
	// Use this for initialization
	void Start () {
		    	
	}
	

	private void play_btn_sound(){
		if (PlayerPrefs.GetInt (Utils.Sound) == 1) {
			audio_source.Play ();		
		}
	}
	
	
	// Update is called once per frame
	void Update () {
				 if (Input.touchCount > 0) {
			
			for (int i = 0; i < Input.touchCount; i++) {	
				Touch touch = Input.GetTouch (i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest (touch.position)) {
					GetComponent<GUITexture>().texture = selectr_texture;
					play_btn_sound ();
				} else if (touch.phase == TouchPhase.Ended) {
					if (GetComponent<GUITexture>().HitTest (touch.position)) {
						ActionUp ();
					}
					
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
		}
	

	if (Input.GetKeyDown (KeyCode.Escape)) {
		Application.LoadLevel ("SelectMission");
	}

}
	void OnMouseEnter(){
		if(!IsMobile())
			GetComponent<GUITexture>().texture = selectr_texture;	
		play_btn_sound ();
	}
	
	void OnMouseExit(){
		if(!IsMobile())
			GetComponent<GUITexture>().texture = normal_texture;
		
	}
	
	void OnMouseUp(){	
			ActionUp ();
		}
	
	void ActionUp(){
		// Every case except Pause sets Time.timeScale to 1, because the scale is global and
		// survives level loads. Pause sets it to 0, which IntractionBox also does when it shows
		// the congratulations box.
		switch (Panelbtn) {
				case Btns.Mainmenu:
					StartCoroutine (showLoading ());
						UIpanel.SetActive (false);
						GameOverPanel.SetActive (false);
						Pausepanel.SetActive (false);
						
						Time.timeScale = 1;
					Application.LoadLevel ("Home");				
						break;
					
				case Btns.Restart:					
					StartCoroutine (showLoading ());
						UIpanel.SetActive (true);
						GameOverPanel.SetActive (false);
						Pausepanel.SetActive (false);
						
						Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevelName);						
						break;
					
				case Btns.Pause:
						UIpanel.SetActive (false);
						GameOverPanel.SetActive (false);
						Pausepanel.SetActive (true);
						Time.timeScale = 0;
						break;
					
				case Btns.Resume:
						UIpanel.SetActive (true);
						GameOverPanel.SetActive (false);
						Pausepanel.SetActive (false);
						Time.timeScale = 1;
						break;
					
				case Btns.Next:		
						Time.timeScale = 1;
						UIpanel.SetActive (true);
						StartCoroutine (showLoading ());
					    // Loads the scene at the next build index.
					    Application.LoadLevel(Application.loadedLevel + 1);
						break;
						
				// Undoes the pause IntractionBox applies on unlock by hiding both boxes and
				// showing the UI again.
				case Btns.Cross:
						Time.timeScale = 1;
						UIpanel.SetActive (true);
						
						RequiementBox.SetActive (false);
						CongrtsBox.SetActive (false);				
						break;
					
				}
		
	
		}
	
	private bool IsMobile(){
		return Application.platform==RuntimePlatform.Android;
		}		
	
	IEnumerator showLoading(){
		 // Moves the loading window to (0.5, 0.5, 15) just before the level load begins.
		 Loading_window.transform.position = new Vector3(0.5f,0.5f,15f);
		yield return new WaitForSeconds(1f); 
	}
}
