using UnityEngine;


/// <summary>
/// Player tank: upgrade levels read at start set reload delay and top speed; then input moves,
/// steers and fires it and feeds the track scripts.
/// </summary>
public class MoveTankC : MonoBehaviour
{

	//Variable to determine the acceleration of the car
	public float acceleration = 5;
	//Stores the current velocity of the car
	public float currentVelocity;
	//Stores the maximum speed of the car
	public float maxSpeed;

	//Variable to determine how fast the car turns left or right
	public float rotationSpeed;
	//Spawn rate of bullet
	float reloadtime;

	//Gameobject that is used as the children of the 2 tank porinter and the tank shooting funtion
	public Transform spawnPoint;
	public GameObject bulletObject;

	//The fire effect that emit from the barrel of the tank
	public GameObject fireEffect;

	//Sound of fire
	public AudioSource fire_sound;

	//Names of all the children gameobjects

	//Left track where the trackplacer for the left track is child object 
	public MoveTrackC leftTrack;
	//Right track where the trackplacer for the left track is child object 
	public MoveTrackC rightTrack;


	void Start()
	{
		PlayerPrefs.SetInt (Utils.PLAYERSCORE, 0);
		// The tank name picks which upgrade keys are read; any other name uses the generic ones. A
		// bar matches only exactly 0, 25, 50, 75 or 100, so any other stored value leaves
		// reloadtime at 0 and the speeds at their Inspector values.
		if(PlayerPrefs.GetString(Utils.CurrentTANK).Equals ("Al_Khalid"))
		{
			//Reload 
			if(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR)==0)
			{
				// Reload bar 0, 25, 50, 75 and 100 gives 1, 0.8, 0.6, 0.4 and 0.1 seconds.
				reloadtime = 1;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR)==25)
			{
				reloadtime = 0.8f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR)==50)
			{
				reloadtime = 0.6f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR)==75)
			{
				reloadtime = 0.4f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR)==100)
			{
				reloadtime = 0.1f;
			}
			
			//Speed
			
			if(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR)==0)
			{
				// Speed bar 0 to 100 gives top speed 10.5, 15.5, 20.5, 23.5 and 25; turning stays
				// 30 degrees per second at every level.
				rotationSpeed = 30;
				maxSpeed = 10.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR)==25)
			{
				rotationSpeed = 30;
				maxSpeed = 15.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR)==50)
			{
				rotationSpeed = 30;
				maxSpeed = 20.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR)==75)
			{
				rotationSpeed = 30;
				maxSpeed = 23.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR)==100)
			{
				rotationSpeed = 30;
				maxSpeed = 25;
			}
			
		}
		else if(PlayerPrefs.GetString(Utils.CurrentTANK).Equals ("Leopard_2A7"))
		{
			//Reload 
			if(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR)==0)
			{
				reloadtime = 1;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR)==25)
			{
				reloadtime = 0.8f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR)==50)
			{
				reloadtime = 0.6f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR)==75)
			{
				reloadtime = 0.4f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR)==100)
			{
				reloadtime = 0.1f;
			}
			
			//Speed
			
			if(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR)==0)
			{
				rotationSpeed = 30;
				maxSpeed = 10.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR)==25)
			{
				rotationSpeed = 30;
				maxSpeed = 15.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR)==50)
			{
				rotationSpeed = 30;
				maxSpeed = 20.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR)==75)
			{
				rotationSpeed = 30;
				maxSpeed = 23.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR)==100)
			{
				rotationSpeed = 30;
				maxSpeed = 25;
			}
			
		}
		else
		{
			//Reload 
			if(PlayerPrefs.GetFloat(Utils.RELOAD_BAR)==0)
			{
				reloadtime = 1;
			}
			else if(PlayerPrefs.GetFloat(Utils.RELOAD_BAR)==25)
			{
				reloadtime = 0.8f;
			}
			else if(PlayerPrefs.GetFloat(Utils.RELOAD_BAR)==50)
			{
				reloadtime = 0.6f;
			}
			else if(PlayerPrefs.GetFloat(Utils.RELOAD_BAR)==75)
			{
				reloadtime = 0.4f;
			}
			else if(PlayerPrefs.GetFloat(Utils.RELOAD_BAR)==100)
			{
				reloadtime = 0.1f;
			}
			
			//Speed
			
			if(PlayerPrefs.GetFloat(Utils.SPEED_BAR)==0)
			{
				rotationSpeed = 30;
				maxSpeed = 10.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.SPEED_BAR)==25)
			{
				rotationSpeed = 30;
				maxSpeed = 15.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.SPEED_BAR)==50)
			{
				rotationSpeed = 30;
				maxSpeed = 20.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.SPEED_BAR)==75)
			{
				rotationSpeed = 30;
				maxSpeed = 23.5f;
			}
			else if(PlayerPrefs.GetFloat(Utils.SPEED_BAR)==100)
			{
				rotationSpeed = 30;
				maxSpeed = 25;
			}
		}

		//Script must be able to find the right gameobject name within children of current parent
		leftTrack = GameObject.Find (gameObject.name + "/Lefttrack").GetComponent<MoveTrackC> ();
		rightTrack = GameObject.Find (gameObject.name + "/Righttrack").GetComponent<MoveTrackC> ();

	

	}

	void Update()
	{
		//For the foward movement
		if (Input.GetKey (KeyCode.UpArrow)||(CrossPlatformInput.GetButton("Forward"))||(CrossPlatformInput.GetAxis("Vertical")>0.3293339f)) {
				// The check comes before adding, so speed can pass maxSpeed by one step: at
				// acceleration 5 and 0.02 s per frame the step is 0.1, so 25 becomes 25.1.
				if (currentVelocity <= maxSpeed) {
						currentVelocity += acceleration * Time.deltaTime;
			
				}
	  } else if (Input.GetKey (KeyCode.DownArrow)||(CrossPlatformInput.GetButton("Back"))||(CrossPlatformInput.GetAxis("Vertical")<-0.3293339f)) {
			
				if (currentVelocity >= (-maxSpeed)) {
						currentVelocity -= acceleration * Time.deltaTime;
			
				}
			
		} else if (currentVelocity > 0) {
				currentVelocity -= acceleration * Time.deltaTime;
		} else if (currentVelocity < 0) {
				currentVelocity += acceleration * Time.deltaTime;
		}

		//When currentVelocity reach 0.05f then it go stop.
		if (Mathf.Abs (currentVelocity) <= 0.05f) {
				// The snap keeps coasting from stepping past zero and flipping sign each frame; it
				// holds while one step, acceleration * deltaTime, is at most 0.1 (5 * 0.02).
				currentVelocity = 0;
		}

		//Controls the forward and backward movement of the car
		transform.Translate (0, 0, currentVelocity * Time.deltaTime);
		
		/**track animations. **/
		if (currentVelocity > 0) {
				// Track speed is always positive and direction goes through GearStatus: 1 moving
				// forward, 2 in reverse, 0 at rest, when speed is left as it was.
				leftTrack.speed = currentVelocity;
				leftTrack.GearStatus = 1;
				rightTrack.speed = currentVelocity;
				rightTrack.GearStatus = 1;
		} else if (currentVelocity < 0) {
				leftTrack.speed = -currentVelocity;
				leftTrack.GearStatus = 2;
				rightTrack.speed = -currentVelocity;
				rightTrack.GearStatus = 2;
		} else {
				leftTrack.GearStatus = 0;
				rightTrack.GearStatus = 0;
		}
		
		

		//-------------------------------------
		//Turning left
		//Checker for the keyboard button english characters and detemiens which direction to move 
		if(Input.GetKey(KeyCode.LeftArrow)||(CrossPlatformInput.GetButton("Left"))||(CrossPlatformInput.GetAxis("Horizontal")<-0.2340508f))
			{
				//Check if Car is in forward position or backword position
				if(Input.GetKey(KeyCode.DownArrow))
				{						
					// Turning sets the tracks after the driving block, so its values win this
					// frame. Only the keyboard DownArrow flips steering for reverse; Back and the
					// vertical axis do not.
					transform.Rotate(0,rotationSpeed*Time.deltaTime,0);
					
					leftTrack.speed = rotationSpeed;
					leftTrack.GearStatus = 1;
					rightTrack.speed = rotationSpeed;
					rightTrack.GearStatus = 2;
				}
				//TURNLEFT         
				else
				{
					transform.Rotate (0,-rotationSpeed*Time.deltaTime,0);
					leftTrack.speed = rotationSpeed;
					leftTrack.GearStatus = 2;
					rightTrack.speed = rotationSpeed;
					rightTrack.GearStatus = 1;
				}
			}
			
			//Turning right
			//Checker for the keyboard button english characters andgo detemiens which direction to move
			if(Input.GetKey(KeyCode.RightArrow)||(CrossPlatformInput.GetButton("Right"))||(CrossPlatformInput.GetAxis("Horizontal")>0.2340508f))
			{
				//Check if Car is in forward position or backword position
				if(Input.GetKey(KeyCode.DownArrow))
				{
					transform.Rotate(0,-rotationSpeed*Time.deltaTime,0);
					leftTrack.speed = rotationSpeed;
					leftTrack.GearStatus = 2;
					rightTrack.speed = rotationSpeed;
					rightTrack.GearStatus = 1;

				}
				else
				{
					transform.Rotate(0,rotationSpeed*Time.deltaTime,0);
					leftTrack.speed = rotationSpeed;
					leftTrack.GearStatus = 1;
					rightTrack.speed = rotationSpeed;
					rightTrack.GearStatus = 2;

				}
		}
			//------------------------------------------
		
		//For the animators ot play when space bar is clicked
		if(Input.GetButtonDown("Fire1")||CrossPlatformInput.GetButton("Fire1")){
			// A press schedules a shot reloadtime seconds later unless one is still pending, so
			// holding the Fire1 virtual button fires once per reload. Invoke finds fire by name,
			// so renaming it stops firing without a compile error.
			if(!IsInvoking("fire"))
				Invoke("fire", reloadtime);
			
		}
	}
	
	//Function called "fire" to actually fire out bullets and playthe fireEffect animator
	void fire(){
		
		Instantiate(fireEffect, spawnPoint.position, spawnPoint.rotation);
		Instantiate(bulletObject,spawnPoint.position,spawnPoint.rotation);
		// Sound plays only when the setting is exactly 1; an unset key reads 0.
		if(PlayerPrefs.GetInt(Utils.Sound)==1)
		{
			fire_sound.Play();
		}

	}


}
