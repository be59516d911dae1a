/*
 * Holds the string keys under which the game stores its progress and settings in PlayerPrefs, so
 * every script reads and writes the same entries. Each field is a key, not a value:
 * PlayerPrefs.GetInt or GetString with one of them fetches the saved data, as mainmenu does when
 * seeding first-run defaults and UsersCueerncy does when showing the dollar total.
 */
using UnityEngine;

public sealed class Utils  {

	
	/// <summary>
	/// The value saved under this key is the name of the mission scene to load; mainmenu's Battle
	/// button passes it straight to Application.LoadLevel.
	/// </summary>
	public static string CURRENT_MISSION = "CURRENT_MISSION";

	public static string MISSION1_STATUS = "MISSION1_STATUS";
	public static string MISSION2_STATUS = "MISSION2_STATUS";
	public static string MISSION3_STATUS = "MISSION3_STATUS";
	public static string MISSION4_STATUS = "MISSION4_STATUS";
	public static string MISSION5_STATUS = "MISSION5_STATUS";


	public static string TankA_STATUS = "TankA_STATUS";
	public static string TankB_STATUS = "TankB_STATUS";
	public static string TankC_STATUS = "TankC_STATUS";

	public static string ARMOR_BAR = "ARMOR_BAR";
	public static string SPEED_BAR = "SPEED_BAR";
	/// <summary>
	/// The stored key text differs from the field name; changing any key string in this class makes
	/// values saved under the old text unreachable.
	/// </summary>
	public static string RELOAD_BAR = "reloadTIME_bar";
	public static string DAMAGE_BAR = "DAMAGE_BAR";


	
	/// <summary>
	/// Set to 1 once the first-run defaults are written, so mainmenu seeds them only on the first
	/// launch.
	/// </summary>
	public static string SET = "set";
	public static string TANK_NO = "TANK_NO";
	public static string KILL_COUNT = "KILL_COUNT";
	public static string TOTAL_DOLLAR = "total_dollar";

	public static string Sound = "sound";
	public static string Music = "music";
	
	public static string CurrentTANK = "CurrentTANK";



	public static string PLAYERSCORE = "PLAYERSCORE";
	public static string CURRENTKILLS = "CURRENTKILLS";
	public static string BESTSCORE = "BESTSCORE";
	public static string SELECTEDBTN = "SELECTEDBTN";



	
	//TANKB STRINGS

	public static string TANKB_ARMOR_BAR = "TANKB_ARMOR_BAR";
	public static string TANKB_SPEED_BAR = "TANKB_SPEED_BAR";
	public static string TANKB_RELOAD_BAR = "TANKB_RELOAD_BAR";
	public static string TANKB_DAMAGE_BAR = "TANKB_DAMAGE_BAR";

	//TANKC STRINGS

	public static string TANKC_ARMOR_BAR = "TANKC_ARMOR_BAR";
	public static string TANKC_SPEED_BAR = "TANKC_SPEED_BAR";
	public static string TANKC_RELOAD_BAR = "TANKC_RELOAD_BAR";
	public static string TANKC_DAMAGE_BAR = "TANKC_DAMAGE_BAR";

	//MISSION STRINGS

	public static string MISSION1_KILL_COUNT = "MISSION1_KILL_COUNT";
	public static string MISSION2_KILL_COUNT = "MISSION2_KILL_COUNT";
	public static string MISSION3_KILL_COUNT = "MISSION3_KILL_COUNT";
	public static string MISSION4_KILL_COUNT = "MISSION4_KILL_COUNT";
	public static string MISSION5_KILL_COUNT = "MISSION5_KILL_COUNT";





	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
