/*
 * Swaps a GUITexture button to its selected image when a touch begins on it or the mouse enters,
 * and back to normal when the mouse leaves. Escape loads the SelectMission scene.
 */
using UnityEngine;

public class Fire : MonoBehaviour {
	public Texture2D normal_texture,selectr_texture;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0 ){
			
			for (int i = 0; i < Input.touchCount; i++)
			{	
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					GetComponent<GUITexture>().texture = selectr_texture;
				}else if (touch.phase == TouchPhase.Ended)
				{
					if( GetComponent<GUITexture>().HitTest(touch.position))
					{
					}
					
					
					// Any ended touch resets the image, even one lifted outside the button.
					GetComponent<GUITexture>().texture = normal_texture;
				}
			}
		}	
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("SelectMission");
		}
	}
	
	void OnMouseEnter(){
		GetComponent<GUITexture>().texture = selectr_texture;
		
	}
	
	void OnMouseExit(){
		GetComponent<GUITexture>().texture = normal_texture;
		
	}
	
	void OnMouseUp(){
	}
	

		

}
