/*
 * Pitches the object with W/S or MoveUp/MoveDown at speed degrees per second, tracks the angle in
 * curRotation, and stops once it passes -5 or 45.
 */
using UnityEngine;

public class MoveGunC : MonoBehaviour {
	public float curRotation;
	public float speed = 15f;

	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.W)||CrossPlatformInput.GetButton("MoveUp")){
			
			if(curRotation> -5f)
			{
				transform.Rotate(speed*Time.deltaTime,0f,0f);
				curRotation -= speed*Time.deltaTime;
			}
		}
		if(Input.GetKey(KeyCode.S)||CrossPlatformInput.GetButton("MoveDown")){
			
			if(curRotation< 45f)
			{
				transform.Rotate(-speed*Time.deltaTime,0f,0f);
				curRotation+= speed*Time.deltaTime;
			}
		}
	
	}
}
