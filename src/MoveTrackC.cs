using UnityEngine;


/// <summary>
/// Track of the player tank: MoveTankC sets speed and GearStatus every frame, and the track scrolls
/// its material's texture to match.
/// </summary>
public class MoveTrackC : MonoBehaviour
{

	//Speed of the track, always positive; set by MoveTankC
	public float speed;
	//1 moving forward, 2 in reverse, 0 at rest; set by MoveTankC
	public int GearStatus;

	//How far the texture has scrolled
	float offset;

	void Update()
	{
		//Scroll the texture forward, backward, or leave it where it is at rest
		if (GearStatus == 1) {
				offset += speed * Time.deltaTime;
		} else if (GearStatus == 2) {
				offset -= speed * Time.deltaTime;
		}

		GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (0, offset);
	}
}
