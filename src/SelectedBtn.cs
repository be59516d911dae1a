/*
 * Keeps one of a row of menu buttons highlighted: the button whose GameObject name equals the
 * SELECTEDBTN preference, defaulting to "Tanks", gets its selected texture and the rest their
 * normal ones. Start and ActionUp apply the same rule, and Update calls ActionUp every frame, so
 * the highlight follows the preference as soon as it changes.
 */
using System;
using System.Text;
using UnityEngine;
public class SelectedBtn : MonoBehaviour
{
	#region public
	/// <summary>
	/// Buttons, selected_Texture and normal_Texture are indexed in parallel.
	/// </summary>
	public GameObject[] Buttons;
	public Texture[] selected_Texture;
	public Texture[] normal_Texture;
	#endregion
	private string BtnName;
	private void Start(){
		BtnName = PlayerPrefs.GetString(Utils.SELECTEDBTN, "Tanks");
		for (int i = 0; i < Buttons.Length; i++)
		{	
			// If no button name matches, no texture is changed.
			if (BtnName.Equals(Buttons[i].name))
			{
				Buttons[i].GetComponent<GUITexture>().texture=selected_Texture[i];
				for (int j = 0; j < Buttons.Length; j++)
				{
					if (j != i) {
						
						Buttons[j].GetComponent<GUITexture>().texture=normal_Texture[j];
						
						
						
					}
				}
				
				
			}
		}
		
		
	}
	private void Update() {

			
			ActionUp();

			if (Input.touchCount>0)
			{
							
				for (int i = 0; i <Input.touchCount ; i++) {
								
					Touch tc = Input.GetTouch(i);
								
								
								
					if(tc.phase == TouchPhase.Began)
						
					{
						if(GetComponent<GUITexture>().HitTest(tc.position))
						{
						}
						
					}
					if(tc.phase == TouchPhase.Ended)
					{
						if(GetComponent<GUITexture>().HitTest(tc.position))
						{
							ActionUp();
						}
					}
								
				}
			}
			
			// Escape returns to the Home scene.
			if (Input.GetKeyDown(KeyCode.Escape))
				Application.LoadLevel("Home");

			
		}
	private void OnMouseEnter() {//desktop selected 
		}
	private void OnMouseExit() {//desktop normal
		}
	private void OnMouseUp() {//desktop btns actions click desktop
			ActionUp();
			
		}
	private void ActionUp() {
			BtnName = PlayerPrefs.GetString(Utils.SELECTEDBTN, "Tanks");
			for (int i = 0; i < Buttons.Length; i++)
			{	
				if (BtnName.Equals(Buttons[i].name))
				{
					Buttons[i].GetComponent<GUITexture>().texture=selected_Texture[i];
					for (int j = 0; j < Buttons.Length; j++)
					{
						if (j != i) {
							
							Buttons[j].GetComponent<GUITexture>().texture=normal_Texture[j];
							
							
							
						}
					}
					
					
				}
			}
			
		}
}
