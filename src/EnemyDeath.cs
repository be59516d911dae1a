/*
 * Gives an enemy tank 100 health that drops by a fixed damage on each contact with an object
 * tagged "Ball". Start reads the damage and the kill reward from upgrade bars saved in
 * PlayerPrefs. ApplyDamage credits each kill once to the shared PlayerPrefs counters that
 * MissionKills displays and IntractionBox checks for unlocks. On a kill, OnTriggerEnter stops the
 * tank and throws its turret loose, and the object is destroyed five seconds later.
 */
using UnityEngine;

public class EnemyDeath : MonoBehaviour {

	/// <summary>
	/// Stays at its default 0 if the saved bar holds none of 0, 25, 50, 75 or 100.
	/// </summary>
	float damage;

	public AudioSource hit_sound;

	public GameObject ExplosionEffect;

	int kills;

	int cash_on_kill;


	/// <summary>
	/// A kill is health below 1. At damage 40 it goes 100, 60, 20, -20, so the third hit kills; at
	/// damage 100 one hit leaves 0, which already counts.
	/// </summary>
	private float health = 100;

	// Use this for initialization
	void Start () {

		// The saved tank name picks which bar keys to read, and any other name uses DAMAGE_BAR and
		// ARMOR_BAR. Every branch maps bar 0, 25, 50, 75, 100 to damage 20, 30, 40, 50, 100 and
		// cash 50, 75, 100, 150, 200.
		if(PlayerPrefs.GetString(Utils.CurrentTANK).Equals("Al_Khalid")){

						if (PlayerPrefs.GetFloat (Utils.TANKB_DAMAGE_BAR) == 0) {
							damage = 20.0f;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_DAMAGE_BAR) == 25) {
							damage = 30.0f;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_DAMAGE_BAR) == 50) {
							damage = 40.0f;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_DAMAGE_BAR) == 75) {
							damage = 50.0f;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_DAMAGE_BAR) == 100) {
							damage = 100.0f;
						}

						if (PlayerPrefs.GetFloat (Utils.TANKB_ARMOR_BAR) == 0) {
							cash_on_kill = 50;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_ARMOR_BAR) == 25) {
							cash_on_kill = 75;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_ARMOR_BAR) == 50) {
							cash_on_kill = 100;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_ARMOR_BAR) == 75) {
							cash_on_kill = 150;
						} else if (PlayerPrefs.GetFloat (Utils.TANKB_ARMOR_BAR) == 100) {
							cash_on_kill = 200;
						}
		}


		else if(PlayerPrefs.GetString(Utils.CurrentTANK).Equals("Leopard_2A7")){
			
			if (PlayerPrefs.GetFloat (Utils.TANKC_DAMAGE_BAR) == 0) {
				damage = 20.0f;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_DAMAGE_BAR) == 25) {
				damage = 30.0f;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_DAMAGE_BAR) == 50) {
				damage = 40.0f;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_DAMAGE_BAR) == 75) {
				damage = 50.0f;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_DAMAGE_BAR) == 100) {
				damage = 100.0f;
			}
			
			if (PlayerPrefs.GetFloat (Utils.TANKC_ARMOR_BAR) == 0) {
				cash_on_kill = 50;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_ARMOR_BAR) == 25) {
				cash_on_kill = 75;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_ARMOR_BAR) == 50) {
				cash_on_kill = 100;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_ARMOR_BAR) == 75) {
				cash_on_kill = 150;
			} else if (PlayerPrefs.GetFloat (Utils.TANKC_ARMOR_BAR) == 100) {
				cash_on_kill = 200;
			}
		}

		
		
		else {
		if (PlayerPrefs.GetFloat (Utils.DAMAGE_BAR) == 0) {
			damage = 20.0f;
		} else if (PlayerPrefs.GetFloat (Utils.DAMAGE_BAR) == 25) {
			damage = 30.0f;
		} else if (PlayerPrefs.GetFloat (Utils.DAMAGE_BAR) == 50) {
			damage = 40.0f;
		} else if (PlayerPrefs.GetFloat (Utils.DAMAGE_BAR) == 75) {
			damage = 50.0f;
		} else if (PlayerPrefs.GetFloat (Utils.DAMAGE_BAR) == 100) {
			damage = 100.0f;
		}
		
		if (PlayerPrefs.GetFloat (Utils.ARMOR_BAR) == 0) {
			cash_on_kill = 50;
		} else if (PlayerPrefs.GetFloat (Utils.ARMOR_BAR) == 25) {
			cash_on_kill = 75;
		} else if (PlayerPrefs.GetFloat (Utils.ARMOR_BAR) == 50) {
			cash_on_kill = 100;
		} else if (PlayerPrefs.GetFloat (Utils.ARMOR_BAR) == 75) {
			cash_on_kill = 150;
		} else if (PlayerPrefs.GetFloat (Utils.ARMOR_BAR) == 100) {
			cash_on_kill = 200;
		}
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider col){
		// The hit is applied first, so the killing hit wrecks the tank; hits during the delay
		// before removal wreck it again.
		if (col.gameObject.tag == "Ball") {
			Instantiate(ExplosionEffect,transform.position,transform.rotation);
			ApplyDamage(damage);
			if(health < 1){
				gameObject.GetComponent<MoveToWards>().enabled = false;
				transform.FindChild("turret").GetComponent<CheckDistnce>().enabled =false;
				foreach(Transform child in transform){
					if(child.gameObject.name == "turret"){
						// The parts are added only once, so later hits reuse the same body and
						// just push the turret again.
						if (!child.gameObject.GetComponent("Rigidbody")){
							child.gameObject.AddComponent<Rigidbody>();
							child.gameObject.AddComponent<BoxCollider>();
						}
						
						// Integer Random.Range excludes its maximum, so x and z fall in -10..9 and
						// y in 10..99, always an upward push.
						Vector3 fall = new Vector3(Random.Range(-10,10),Random.Range(10,100),Random.Range(-10,10));
						child.gameObject.GetComponent<Rigidbody>().AddForce(fall);
						
					}
				}
				Instantiate(ExplosionEffect,transform.position,transform.rotation);
			}
			if(PlayerPrefs.GetInt(Utils.Sound)==1)
			   hit_sound.Play();
		}
	}

	public void ApplyDamage(float damage){
		// Ignoring damage once health is below 1 makes the counters below credit each tank only
		// once.
		if (health < 1) 
			return;
				
		health -= damage;
		
		if (health < 1) {
			// CURRENTKILLS copies the new PLAYERSCORE rather than counting on its own.
			PlayerPrefs.SetInt(Utils.PLAYERSCORE,PlayerPrefs.GetInt(Utils.PLAYERSCORE) + 1);
			PlayerPrefs.SetInt(Utils.CURRENTKILLS,PlayerPrefs.GetInt(Utils.PLAYERSCORE));
			PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, cash_on_kill + PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));		
			// Only Mission1 to Mission5 have their own counter; other mission names still add to
			// KILL_COUNT.
			if(PlayerPrefs.GetString(Utils.CURRENT_MISSION).Equals("Mission1"))
			{
				PlayerPrefs.SetInt(Utils.MISSION1_KILL_COUNT,PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT) + 1);
			}else if(PlayerPrefs.GetString(Utils.CURRENT_MISSION).Equals("Mission2"))
			{
				PlayerPrefs.SetInt(Utils.MISSION2_KILL_COUNT,PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT) + 1);	
			}else if(PlayerPrefs.GetString(Utils.CURRENT_MISSION).Equals("Mission3"))
			{
				PlayerPrefs.SetInt(Utils.MISSION3_KILL_COUNT,PlayerPrefs.GetInt(Utils.MISSION3_KILL_COUNT) + 1);
			}else if(PlayerPrefs.GetString(Utils.CURRENT_MISSION).Equals("Mission4"))
			{
				PlayerPrefs.SetInt(Utils.MISSION4_KILL_COUNT,PlayerPrefs.GetInt(Utils.MISSION4_KILL_COUNT) + 1);
			}else if(PlayerPrefs.GetString(Utils.CURRENT_MISSION).Equals("Mission5"))
			{
				PlayerPrefs.SetInt(Utils.MISSION5_KILL_COUNT,PlayerPrefs.GetInt(Utils.MISSION5_KILL_COUNT) + 1);
			}

			PlayerPrefs.SetInt(Utils.KILL_COUNT,PlayerPrefs.GetInt(Utils.KILL_COUNT) +1);
			// Destroy_Tank runs by name after five seconds, so the wreck and the loose turret stay
			// visible until then.
			Invoke("Destroy_Tank",5f);//After some delay call destroy tank
			
		}
		
	}
	
	void Destroy_Tank(){
		Destroy (gameObject);
	}
}
