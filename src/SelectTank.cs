/*
 * Drives one button of a tank selection screen; btn makes it a next arrow, a back arrow or an
 * unlock button. The index of the tank on show is kept in the TANK_NO preference, not in a shared
 * field, so every button instance rereads it before acting. Start restores that index, activates
 * its tank model, lets Disable hide the rest and fills in the name, stat bars, lock text and arrow
 * tints; ActiveTank repeats that refresh after each move or purchase. Tank 0 is always unlocked,
 * and the other two are bought with TOTAL_DOLLAR once KILL_COUNT is high enough. CurrentTANK is
 * written only while an unlocked tank is shown.
 */
using System;
using System.Text;
using UnityEngine;
public class SelectTank : MonoBehaviour
{
	#region public
	public Texture2D normal_texture;
	/// <summary>
	/// Shown while this button is pressed or hovered; normal_texture otherwise.
	/// </summary>
	public Texture2D selectr_texture;
	public AudioSource btn_sound;
	public AudioSource BG_music;
	#endregion
	#region SelectBtn
	public enum ArrowsBtn {Next,Back,unlock};
	public ArrowsBtn btn = new ArrowsBtn();
	#endregion
	/// <summary>
	/// Cached copy of TANK_NO, refreshed from PlayerPrefs in ActionUp, Disable and ActiveTank
	/// because other instances change the preference.
	/// </summary>
	int tank_no;
	#region tank renderor
	/// <summary>
	/// tanklock[0] is the lock text of tank 1 and tanklock[1] that of tank 2; tank 0 has none.
	/// </summary>
	public GameObject[] tanklock;
	/// <summary>
	/// Parent of the four stat bars; hidden while a locked tank is shown.
	/// </summary>
	public GameObject bars;
	/// <summary>
	/// Arrows are tinted with alpha 0.094 when there is no tank further that way and 0.5 otherwise.
	/// </summary>
	public GUITexture gui_next;
	public GUITexture gui_back;
	public GameObject[] tanks;
	public GUIText Tank_name;
	/// <summary>
	/// Each bar's x scale is its stored stat divided by 100: a stat of 75 gives 0.75, and a missing
	/// key reads 0 and collapses the bar.
	/// </summary>
	public GameObject Armor_bar;
	public GameObject Speed_bar;
	public GameObject Damage_bar;
	public GameObject ReloadTime_bar;
	#endregion
	void Start(){
		
		
		
		if (PlayerPrefs.GetInt(Utils.Sound) == 1) {
			BG_music.Play();
		} else {
			BG_music.Stop();
		}
		// Defaults to tank 0; an index above 2 matches no branch below, so no tank is shown.
		tank_no = PlayerPrefs.GetInt(Utils.TANK_NO, 0);
		PlayerPrefs.GetString(Utils.TankB_STATUS, "Locked");
		PlayerPrefs.GetString(Utils.TankC_STATUS, "Locked");
		
		PlayerPrefs.SetString(Utils.TankA_STATUS, "UnLocked");
		
		if (tank_no == 0) {
			PlayerPrefs.SetInt(Utils.TANK_NO, 0);
			// The stored tank is activated before Disable, which hides every other model by the
			// same index.
			tanks[tank_no].SetActive(true);
			Disable();
			
			gui_back.color = new Color(0.5f, 0.5f, 0.5f, 0.094f);
			gui_next.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			bars.SetActive(true);//bars active
			
			
			Armor_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1, 1);
			Speed_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1, 1);
			Damage_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1, 1);
			ReloadTime_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1, 1);
			//unlock tanks text disable on pansar tank 
			tanklock[0].SetActive(false);
			tanklock[1].SetActive(false);
			
			
			
			PlayerPrefs.SetString(Utils.TankA_STATUS, "UnLocked");
			PlayerPrefs.SetString(Utils.CurrentTANK, "Panzer");
			Tank_name.text = "PANZER";
			
			
			
		} else if (tank_no == 1) {
			PlayerPrefs.SetInt(Utils.TANK_NO, 1);
			tanks[tank_no].SetActive(true);
			Disable();
			ActiveTank();
			gui_next.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			
			
			gui_back.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			
			
			
			Tank_name.text = "Al Khalid";
			
			// Only the exact string "Locked" counts as locked; "UnLocked", as the unlock button
			// writes it, or any other value shows the bars.
			if (PlayerPrefs.GetString(Utils.TankB_STATUS,"Locked").Equals("Locked")) {
				bars.SetActive(false);
				tanklock[0].SetActive(true);
				tanklock[1].SetActive(false);
			} else {
				
				tanklock[0].SetActive(false);
				tanklock[1].SetActive(false);
				bars.SetActive(true);
				Armor_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1, 1);
				Speed_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1, 1);
				Damage_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1, 1);
				ReloadTime_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1, 1);
				
				PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
			}
			
			
		} else if (tank_no == 2) {
			PlayerPrefs.SetInt(Utils.TANK_NO, 2);
			tanks[tank_no].SetActive(true);
			Disable();
			ActiveTank();
			
			// Index 2 is treated as the last tank: the next arrow is dimmed and the back arrow is
			// not.
			gui_next.color = new Color(0.5f, 0.5f, 0.5f, 0.094f);
			gui_back.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			Tank_name.text = "Leopard 2A7";
			if (PlayerPrefs.GetString(Utils.TankC_STATUS,"Locked").Equals("Locked")) {
				bars.SetActive(false);
				tanklock[0].SetActive(false);
				tanklock[1].SetActive(true);
			} else {
				
				
				bars.SetActive(true);
				Armor_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1, 1);
				Speed_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1, 1);
				Damage_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1, 1);
				ReloadTime_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1, 1);
				tanklock[0].SetActive(false);
				tanklock[1].SetActive(false);
				PlayerPrefs.SetString(Utils.CurrentTANK, "Leopard_2A7");
			}
			
		}
		
		
	}
	/// <summary>
	/// With sound on a press plays btn_sound; with sound off the music is stopped.
	/// </summary>
	void play_btn_sound(){
		
		if(PlayerPrefs.GetInt(Utils.Sound)==1){
			btn_sound.Play ();
		}
		else
		{
			BG_music.Stop ();
		}
	}
	/// <summary>
	/// A touch that begins on the button swaps in the pressed texture and plays the click; when a
	/// touch ends the normal texture comes back wherever it ended, and ActionUp runs only if it
	/// ended on the button.
	/// </summary>
	private void Update() {

			if (Input.touchCount > 0) {

			
				for ( int i  = 0; i< Input.touchCount; i++) {
					
					Touch touch = Input.GetTouch(i);
					
					// check mobil touchBegan 
					
					if(touch.phase== TouchPhase.Began)//touch event 0 just begin 1 moved 2 statatinary 3 ended 
						
					{
						
						
						if(GetComponent<GUITexture>().HitTest(touch.position))//touch to any one button
						{
							
							GetComponent<GUITexture>().texture = selectr_texture;//nex =on

							play_btn_sound();//play btn onclick sound
						}
						
					}
					if(touch.phase == TouchPhase.Ended)
					{
						
						if(GetComponent<GUITexture>().HitTest(touch.position))
						{
							ActionUp();
						}

						 GetComponent<GUITexture>().texture = normal_texture;//nex =normal

					}
					
				}
			
			}
			
			// Escape leaves for the Home scene only on Android.
			if(Input.GetKeyDown(KeyCode.Escape))
				if(IsMobile()){
				if (Input.GetKeyDown (KeyCode.Escape))
					Application.LoadLevel("Home");
			
				}
		}




	/// <summary>
	/// The mouse handlers do nothing on Android, so there only the touch path in Update acts.
	/// </summary>
	private void OnMouseEnter() {//desktop
			
			if(!IsMobile())
						{
				GetComponent<GUITexture>().texture = selectr_texture;//next
							play_btn_sound();
						}
		}
	private void OnMouseExit() {//desktop

			if(!IsMobile())
			{
			GetComponent<GUITexture>().texture =normal_texture;//nex =normal
			}
		}
	
	private void OnMouseUp() {//desktop btns actions click desktop

			if(!IsMobile())
			{
				ActionUp();
			}
		}

	private void ActionUp() {//code is common for mobile and desktop	
		// Music already playing goes on; Play would restart it.
		if(PlayerPrefs.GetInt(Utils.Sound)==1){
			if (!BG_music.isPlaying) BG_music.Play ();
		}
		// Reread because the other arrow or unlock instance may have changed the index since this
		// one last looked.
		tank_no = PlayerPrefs.GetInt(Utils.TANK_NO);
			
		switch(btn){
			
		case ArrowsBtn.Next://next arrow
			// Example with three tanks: Next at index 1 stores 2, activates tanks[2] and hides the
			// rest; at index 2 nothing happens. Back mirrors this and stops at 0.
			if (tank_no < tanks.Length - 1) {
				tank_no += 1;
				PlayerPrefs.SetInt(Utils.TANK_NO, tank_no);
				tanks[tank_no].SetActive(true);
				// Disable must come after the store, because it reads the index back from
				// PlayerPrefs.
				Disable();
				ActiveTank();
			} else {
				
			}
			break;
		case ArrowsBtn.Back://Back arrow
			if (tank_no > 0) {
				tank_no -= 1;
				PlayerPrefs.SetInt(Utils.TANK_NO, tank_no);
				tanks[tank_no].SetActive(true);
				Disable();
				ActiveTank();
			} else {
				
			}
			break;
		case ArrowsBtn.unlock:
			// Tank 0 needs no purchase. When kills or money fall short, neither money nor status
			// changes.
			if (tank_no > 0) {
				
				// Tank 1 needs at least 250 total kills and costs 2500 money; tank 2 needs 500
				// kills and costs 5000. With 3000 money, buying tank 1 leaves 500. The money is
				// taken before the status is set; then the tank is redrawn with its bars and made
				// the current one.
				if (tank_no == 1 && PlayerPrefs.GetInt(Utils.KILL_COUNT)>= 250) {//show unlock text ===if visible
					if (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >=2500) {//actions to unlock the tanks
						PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR,PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR)- 2500);
						PlayerPrefs.SetString(Utils.TankB_STATUS, "UnLocked");
						tanklock[0].SetActive(false);
						// ActiveTank now reads a status other than "Locked", so it shows the bars
						// and makes this tank current.
						ActiveTank();
					}
					
				} else if (tank_no == 2 && PlayerPrefs.GetInt(Utils.KILL_COUNT)>= 500 && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >=5000) {
					PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR,PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR)- 5000);
					PlayerPrefs.SetString(Utils.TankC_STATUS, "UnLocked");
					tanklock[1].SetActive(false);
					ActiveTank();
				}
			}
			
			break;
		}
		
		
	}
	/// <summary>
	/// Deactivates every model except the one at the stored index; activating that one is left to
	/// the caller.
	/// </summary>
	private void Disable() {//disable unseen tank according to the current tank
		tank_no = PlayerPrefs.GetInt(Utils.TANK_NO);
		for (int i = 0; i < tanks.Length; i++) {
			if (i != tank_no) {
				tanks[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Redraws the screen for the stored index: arrow tints by position in tanks, then name, lock
	/// text, bars and CurrentTANK for indices 0 to 2. It also sets tank 0's status again on every
	/// call.
	/// </summary>
	private void ActiveTank() {//activate the next tank
		PlayerPrefs.GetString(Utils.TankB_STATUS, "Locked");
		PlayerPrefs.GetString(Utils.TankC_STATUS, "Locked");
		PlayerPrefs.SetString(Utils.TankA_STATUS, "UnLocked");
		
		tank_no = PlayerPrefs.GetInt(Utils.TANK_NO, 0);
		if (tank_no == 0) {
			
			gui_back.color = new Color(0.5f, 0.5f, 0.5f, 0.094f);
			
			gui_next.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		} else if (tank_no == tanks.Length - 1) {
			
			gui_next.color = new Color(0.5f, 0.5f, 0.5f, 0.094f);
			
			gui_back.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		} else {
			gui_next.GetComponent<SelectTank>().enabled = true;
			gui_next.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			
			gui_back.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			
			
		}
		if (tank_no == 0) {
			bars.SetActive(true);
			
			
			Armor_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1, 1);
			Speed_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1, 1);
			Damage_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1, 1);
			ReloadTime_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1, 1);
			tanklock[0].SetActive(false);
			tanklock[1].SetActive(false);
			PlayerPrefs.SetString(Utils.TankA_STATUS, "UnLocked");
			PlayerPrefs.SetString(Utils.CurrentTANK, "Panzer");
			Tank_name.text = "PANZER";
		}
		if (tank_no == 1) {
			
			Tank_name.text = "Al Khalid";
			if (PlayerPrefs.GetString(Utils.TankB_STATUS,"Locked").Equals("Locked")) {
				bars.SetActive(false);
				tanklock[0].SetActive(true);
				tanklock[1].SetActive(false);
			} else {
				tanklock[0].SetActive(false);
				tanklock[1].SetActive(false);

				bars.SetActive(true);
				Armor_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1, 1);
				Speed_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1, 1);
				Damage_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1, 1);
				ReloadTime_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1, 1);
				
				PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
			}
			
		}
		if (tank_no == 2) {
			
			
			
			Tank_name.text = "Leopard 2A7";
			if (PlayerPrefs.GetString(Utils.TankC_STATUS,"Locked").Equals("Locked")) {
				bars.SetActive(false);
				tanklock[0].SetActive(false);
				tanklock[1].SetActive(true);
			} else {
				bars.SetActive(true);
				
				Armor_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1, 1);
				Speed_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1, 1);
				Damage_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1, 1);
				ReloadTime_bar.transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1, 1);
				tanklock[0].SetActive(false);
				tanklock[1].SetActive(false);
				PlayerPrefs.SetString(Utils.CurrentTANK, "Leopard_2A7");
			}
			
		}
		
		
	}

	/// <summary>
	/// Only Android counts as mobile; every other platform takes the mouse path and ignores Escape.
	/// </summary>
	private bool IsMobile() {
			return Application.platform == RuntimePlatform.Android;
		}

}
