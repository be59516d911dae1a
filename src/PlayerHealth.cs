using UnityEngine;

/// <summary>
/// Player hit points, damage taken per hit from the armour upgrade, pickups, death and the mission
/// lock screen.
/// </summary>
public class PlayerHealth : MonoBehaviour {

	
	//Sound for hitted 
	public AudioSource hit_sound;
	//hit point
	public Transform HitPoint;

	//Stores the maximum hit points the player can have.  Default is 100
	public float maximumHitPoints = 100;
	//Stores the current player hit points
	public float hitPoints = 100;
	
	//Damage taken each time the player is hit by enemy fire
	public float damage;
	
	//When gamover show the panel
	public GameObject GameOverPanel;
	
	//Checks to see if the player is saving himself
	public bool regenerateHealth = false;
	//Stores the maximum health point the user can have through generation
	public float maxRegenHealth = 100;
	//determines how long after getting hit before the player starts to regenerate.
	//Time is measured in seconds.
	public float healthRegenDelay = 7;
	//determines how fast the health will regenerate.  
	//Measured in points per second.
	public float healthRegenRate = 10;
	//Stores the time that the player last took damage.
	private float timeLastDamaged;
	
	//Reference to a cube or billboard that will scale depending upon how much health the player has.
	public GameObject Health_bar;
	//Reference to the pause panel
	public GameObject PausePanel;
	//Reference to the UI Panel
	public GameObject UIpanel;
	//Effect GameObject for the hitted bullet effect
	public GameObject fireEffect;
	//When hitted by bullet
	public GameObject fireExplosion;
	
	public GameObject requirmentBox;
	
	//PowerUp
	public GameObject PowerUp;
	

	// Use this for initialization
	void Start () {

		// Each mission pauses behind the requirement box while the next mission is still Locked;
		// other mission names are not checked.
		string currentMission = PlayerPrefs.GetString (Utils.CURRENT_MISSION);
		//my code for checking mission requirnment
		if (currentMission.Equals ("Mission1") && PlayerPrefs.GetString (Utils.MISSION2_STATUS).Equals ("Locked"))
		{
			requirmentBox.SetActive(true);
			UIpanel.SetActive(false);
			// timeScale 0 also stops deltaTime movement and Invoke timers; nothing in this class
			// sets it back.
			Time.timeScale=0f;
		}else if (currentMission.Equals ("Mission2") && PlayerPrefs.GetString (Utils.MISSION3_STATUS).Equals ("Locked"))
		{
			requirmentBox.SetActive(true);
			UIpanel.SetActive(false);
			Time.timeScale=0f;
		}else if(currentMission.Equals ("Mission3") && PlayerPrefs.GetString (Utils.MISSION4_STATUS).Equals ("Locked"))
		{
			requirmentBox.SetActive(true);
			UIpanel.SetActive(false);
			Time.timeScale=0f;
		}else if(currentMission.Equals ("Mission4") && PlayerPrefs.GetString (Utils.MISSION5_STATUS).Equals ("Locked"))
		{
			requirmentBox.SetActive(true);
			UIpanel.SetActive(false);
			Time.timeScale=0f;
		}

		PlayerPrefs.SetInt(Utils.CURRENTKILLS,0);
		// A power-up attempt every healthRegenDelay seconds, first after one delay: 7, 14, 21 by
		// default, in scaled time.
		InvokeRepeating ("CreatePowerUp", healthRegenDelay, healthRegenDelay);

		if(PlayerPrefs.GetString(Utils.CurrentTANK).Equals ("Al_Khalid"))
		{
			//Damage Handling
			if(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR)==0)
			{
				// Armour bar 0, 25, 50, 75 and 100 gives 6.5, 6, 5, 4 and 3 damage per hit; other
				// stored values keep the Inspector value.
				damage = 6.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR)==25)
			{
				damage = 6f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR)==50)
			{
				damage = 5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR)==75)
			{
				damage = 4f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR)==100)
			{
				damage = 3f;
			}
		}

		else if(PlayerPrefs.GetString(Utils.CurrentTANK).Equals ("Leopard_2A7"))
		{
			//Damage Handling
			if(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR)==0)
			{
				damage = 6.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR)==25)
			{
				damage = 6f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR)==50)
			{
				damage = 5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR)==75)
			{
				damage = 4f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR)==100)
			{
				damage = 3f;
			}
		}
		else
		{
			//Damage Handling
			if(PlayerPrefs.GetFloat(Utils.ARMOR_BAR)==0)
			{
				damage = 6.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.ARMOR_BAR)==25)
			{
				damage = 6f;
			}
			else if(PlayerPrefs.GetFloat(Utils.ARMOR_BAR)==50)
			{
				damage = 5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.ARMOR_BAR)==75)
			{
				damage = 4f;
			}
			else if(PlayerPrefs.GetFloat(Utils.ARMOR_BAR)==100)
			{
				damage = 3f;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown (KeyCode.Escape)){
			// Time.timeScale survives a scene load, so a pause set here carries into
			// SelectMission.
			Application.LoadLevel ("SelectMission");
				
		}

	}
	

	//Function for if the player has is hitted (trigger) ------------------------------------------------------------------
	void OnTriggerEnter (Collider col){


		if (col.gameObject.tag == "EnemyFire") {
			Instantiate(fireEffect,transform.position,transform.rotation);
			Instantiate(fireExplosion,HitPoint.transform.position,HitPoint.transform.rotation);
			if(PlayerPrefs.GetInt(Utils.Sound)==1)
			{
				hit_sound.Play();
			}
			ApplyDamage (damage);
			
		} 
	} //end of  trigger

	//Function for if the player has is hitted (collision)--------------------------------------------------------------------
	void OnCollisionEnter (Collision coll){
		
		if (coll.gameObject.tag == "EnemyFire") {
			Instantiate(fireEffect,transform.position,transform.rotation);
			Instantiate(fireExplosion,HitPoint.transform.position,HitPoint.transform.rotation);
			if(PlayerPrefs.GetInt(Utils.Sound)==1)
			{
				hit_sound.Play();
			}
			ApplyDamage (damage);

		} 
		
		//to collect powerup 
		if (coll.gameObject.tag == "Healfull" || coll.gameObject.tag == "Heal") {
			// A pickup heals only with regeneration on, below maxRegenHealth and more than
			// healthRegenDelay seconds after the last hit, yet it is destroyed either way. Heal
			// restores half a hit, e.g. 6.5 / 2 = 3.25.
			if (regenerateHealth && hitPoints < maxRegenHealth && timeLastDamaged + healthRegenDelay < Time.time) {
				if(coll.gameObject.tag == "Heal")
				{
					HealPlayer(damage/2);
				}
				if(coll.gameObject.tag == "Healfull")
				{
					HealPlayer(maximumHitPoints);
				}
					}
			Destroy (coll.gameObject);
		}
	}//end of coll
	
	//-----------------------------------------------------------------------------------------------
	// get the damage from the bullet
	public void ApplyDamage (float damage){

	// Once below 1, further hits are ignored, so Die runs only once.
	if (hitPoints < 1.0f){

				return;
						}
	
	timeLastDamaged = Time.time;

	hitPoints -= damage;
		
	// The bar scale takes 100 as full, not maximumHitPoints: 75 points gives 0.75.
	Health_bar.transform.localScale = new Vector3(hitPoints/100,1,1);

	if (hitPoints < 1.0f) {
				
		// SendMessage reaches Die on every component of this object that has one.
		SendMessage ("Die");
	} 
	}

	//when player die -------------------------------------------------
	void Die (){

		//if bestscore hscore, save new bestscore
		if(PlayerPrefs.GetInt(Utils.PLAYERSCORE)>PlayerPrefs.GetInt(Utils.BESTSCORE))
		{
			// Best score is compared before the run's score is cleared below.
			PlayerPrefs.SetInt(Utils.BESTSCORE,PlayerPrefs.GetInt(Utils.PLAYERSCORE));
		}

		GameOverPanel.SetActive(true);
		PausePanel.SetActive(false);
		UIpanel.SetActive(false);
		PlayerPrefs.SetInt(Utils.PLAYERSCORE,0);
		Time.timeScale=0f;
	}

	//heal the player 
	public void HealPlayer (float healAmt){
		if (hitPoints < 1.0f){   
			
			return;
		}

						if (hitPoints + healAmt > maximumHitPoints) { 
								hitPoints = maximumHitPoints;
								Health_bar.transform.localScale = new Vector3 (hitPoints / 100, 1, 1);
						} else { 
								hitPoints += healAmt;
								Health_bar.transform.localScale = new Vector3 (hitPoints / 100, 1, 1);
														}	
	} // end of heal

//create powerup-------------------------------------------
	void CreatePowerUp (){
		if (hitPoints < maximumHitPoints) {
				GameObject Player = GameObject.FindGameObjectWithTag ("Player");
				// Random.Range with ints excludes the maximum: Powertype is 0 to 2, so two in
				// three calls spawn, and the offset is 20 to 59, added equally to x and z.
				int Powertype = Random.Range (0, 3);
				float offset = Random.Range (20, 60);
				Vector3 v = new Vector3 (Player.transform.position.x + offset, Player.transform.position.y + 1.5f, Player.transform.position.z + offset);

				if (Powertype != 0) {
						GameObject[] totalFulls = GameObject.FindGameObjectsWithTag ("Healfull");
						// The cap counts only objects tagged Healfull, fewer than 2.
						if (totalFulls.Length < 2) {
							Instantiate (PowerUp, v, Player.transform.rotation);
						}
				}
			}
		}
}
