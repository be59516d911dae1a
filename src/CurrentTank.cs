/*
 * Reads the selected tank name from PlayerPrefs, using Panzer when none is stored. It applies the
 * matching texture from TankTexture to all three tank parts, then writes the name back. While the
 * scene runs, pressing Home loads the SelectMission scene.
 */
using UnityEngine;

public class CurrentTank : MonoBehaviour {
    public GameObject TankPart1;
    public GameObject TankPart2;
    public GameObject TankPart3;
    private string currentTank;
    public Texture[] TankTexture;

	void Start () 
    {
		
            // Names map to TankTexture indices: Panzer is 0, Al_Khalid is 1 and Leopard_2A7 is 2.
            // The array therefore needs at least three entries. Any other stored name leaves the
            // materials and prefs untouched.
            currentTank = PlayerPrefs.GetString(Utils.CurrentTANK,"Panzer");

            if (currentTank.Equals("Panzer"))
            {
                // Renderer.material gives each part its own material instance, so the texture
                // change does not affect other objects that share the material.
                TankPart1.GetComponent<Renderer>().material.mainTexture = TankTexture[0];
                TankPart2.GetComponent<Renderer>().material.mainTexture = TankTexture[0];
                TankPart3.GetComponent<Renderer>().material.mainTexture = TankTexture[0];
                // Writing the name back stores Panzer explicitly when the key was missing.
                PlayerPrefs.SetString(Utils.CurrentTANK, "Panzer");
            }
            else
                if (currentTank.Equals("Al_Khalid"))
                {
                    TankPart1.GetComponent<Renderer>().material.mainTexture = TankTexture[1];
                    TankPart2.GetComponent<Renderer>().material.mainTexture = TankTexture[1];
                    TankPart3.GetComponent<Renderer>().material.mainTexture = TankTexture[1];
                    PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
                }
                else
                    if(currentTank.Equals("Leopard_2A7"))
                    {
                        TankPart1.GetComponent<Renderer>().material.mainTexture = TankTexture[2];
                        TankPart2.GetComponent<Renderer>().material.mainTexture = TankTexture[2];
                        TankPart3.GetComponent<Renderer>().material.mainTexture = TankTexture[2];
                        PlayerPrefs.SetString(Utils.CurrentTANK, "Leopard_2A7");
                    }	
	}
	
	// Update is called once per frame
	void Update () {
        // Home is checked every frame and leaves this scene for SelectMission.
        if (Input.GetKeyDown(KeyCode.Home))
        {
            Application.LoadLevel("SelectMission");
        }
	}
}
