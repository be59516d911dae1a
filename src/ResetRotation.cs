/*
 * Acts as an on-screen button that puts the Player-tagged object at point's position with identity
 * rotation when a touch or mouse click is released over it. The texture swap gives press feedback,
 * and Escape returns to SelectMission.
 */
using UnityEngine;

public class ResetRotation : MonoBehaviour {

	public Texture selected_Texture;
	public Texture normal_Texture;
	
	private Vector3 startpos;
	public GameObject point;
	
	void Start()
	{
		
	}
	void Update(){
		if(Input.touchCount>0)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					
					GetComponent<GUITexture>().texture = selected_Texture;
				}
				
				// A touch ending anywhere restores the normal texture, but only one ending over
				// the button triggers the reset.
				if(touch.phase == TouchPhase.Ended)
				{
					if(GetComponent<GUITexture>().HitTest(touch.position))
					{
						ActionUp();
					}
					GetComponent<GUITexture>().texture = normal_Texture;
				}
				
			}
		}
		if(Input.GetKeyDown (KeyCode.Escape)){
			Application.LoadLevel ("SelectMission");
			
		}
	}
	
	void OnMouseEnter()
	{

		GetComponent<GUITexture>().texture = selected_Texture;
	}
	
	void OnMouseUp()
	{
		ActionUp();
		GetComponent<GUITexture>().texture = normal_Texture;
	}

	void ActionUp()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Identity rotation sets the player square to the world axes, clearing any turn or tilt.
		player.transform.rotation = Quaternion.identity;
		player.transform.position = point.transform.position;

	}
}
