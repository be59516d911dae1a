/*
 * Shows the kill count stored under Utils.CURRENTKILLS once at start, or 0 when none is stored.
 */
using UnityEngine;

public class CurrentKills : MonoBehaviour {
    public GUIText Current_Kills;
    private int totalkills;
    // Use this for initialization
    void Start()
    {
        totalkills = PlayerPrefs.GetInt(Utils.CURRENTKILLS);
        Current_Kills.text = " " + totalkills;
    }
}
