/*
 * Shows the best score stored under Utils.BESTSCORE once at start, or 0 when nothing is stored.
 */
using UnityEngine;

public class BestScore : MonoBehaviour {
    public GUIText BestKills;
    private int totalkills;
    // Use this for initialization
    void Start()
    {
        totalkills = PlayerPrefs.GetInt(Utils.BESTSCORE, 0);
        BestKills.text = " " + totalkills;
    }
	
	void FixedUpdate () {
	
	}
}
