/*
 * Shows and toggles a stored sound setting through a touch button. Start applies the flag, with a
 * missing key meaning on, to the button texture and background music. A touch beginning over this
 * object's GUITexture plays the click, and one ending over it flips the setting in ActionUp.
 */
using UnityEngine;

public class SoundSettings : MonoBehaviour {
	
	/// <summary>
	/// Index 0 is shown while sound is on, index 1 while it is off.
	/// </summary>
	public Texture2D[] btns_texture;
	public GUITexture btns_gui;
	public AudioSource audio_source;
	public AudioSource BG_music;
	
	void Start()
	{
		if(PlayerPrefs.GetInt(Utils.Sound,1)==1)
		{
			btns_gui.GetComponent<GUITexture>().texture = btns_texture[0];
			BG_music.Play();
		}
		else{
			btns_gui.GetComponent<GUITexture>().texture = btns_texture[1];
			BG_music.Stop();
		}
	}
	
	void play_btn_sound()
	{
		if(PlayerPrefs.GetInt(Utils.Sound,1)==1)
		{
			
			audio_source.Play();
		}
	}
	
	void Update () {
		
		if(Input.touchCount>0)
		{
			for (int i=0; i<Input.touchCount; i++)
			{
				
				Touch t=Input.GetTouch(i) ;
				// Began is handled before Ended, so the click still sounds on the tap that turns
				// sound off.
				if(t.phase == TouchPhase.Began){
					if(GetComponent<GUITexture>().HitTest(t.position)) {
						play_btn_sound();
					}
				}
	
				if(t.phase == TouchPhase.Ended){
					if(GetComponent<GUITexture>().HitTest(t.position)) {
						ActionUp();
					}
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void ActionUp()
	{				
		// A missing key reads as 1 here too, so the first tap on a fresh install turns sound off.
		if(PlayerPrefs.GetInt(Utils.Sound,1)==1)
		{
			PlayerPrefs.SetInt(Utils.Sound,0);
			btns_gui.GetComponent<GUITexture>().texture = btns_texture[1];
			BG_music.Stop();
		}
		else if(PlayerPrefs.GetInt(Utils.Sound)==0)
		{
			PlayerPrefs.SetInt(Utils.Sound,1);
			btns_gui.GetComponent<GUITexture>().texture = btns_texture[0];
			BG_music.Play();
		}
	}
	
	bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
