using UnityEngine;

/// <summary>
/// Rotates the turret at speed degrees per second; holding A and D together cancels out.
/// </summary>
public class MoveTurretC : MonoBehaviour {

	public float speed = 30;
	
	// Update is called once per frame
	void Update () {
		//-------------------------------------
		//Turning right
		//Checker for the keyboard button english characters and the detemiens which direction to move
		if(Input.GetKey(KeyCode.D)||CrossPlatformInput.GetButton("MoveRight"))
		{
			//Turning right
			transform.Rotate (0,speed*Time.deltaTime,0);
		}
		//Checker for the keyboard button english characters andgo detemiens which direction to move
		if(Input.GetKey(KeyCode.A)||CrossPlatformInput.GetButton("MoveLeft"))
		{
			//Turning left
			transform.Rotate(0,-speed*Time.deltaTime,0);
		}
	}
}
