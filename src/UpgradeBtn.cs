/*
 * Runs one stat-upgrade button on the tank upgrade screen, spending the saved dollar total on
 * armor, speed, damage or reload levels. All progress lives in PlayerPrefs: each of three tanks
 * has four bar values that step through 0, 25, 50, 75 and 100, and one shared TOTAL_DOLLAR pays
 * for them. Start paints the bars, price labels and button tints for the tank named by
 * CurrentTANK. A touch release or mouse release calls ActionUp, which buys one level of the stat
 * chosen by btns and repaints the same widgets. Each tint's alpha also serves as state: 0.5 means
 * buyable, and upgradestatus is read back from it.
 */
using UnityEngine;

/// <summary>
/// One instance sits on each upgrade button. The inspector arrays are expected to hold four entries
/// in Armor, Speed, Damage, Reload order, because every index in this class is either a literal 0
/// to 3 or comes from (int)btns.
/// </summary>
public class UpgradeBtn : MonoBehaviour {

    /// <summary>
    /// Idle texture for this button's own GUITexture. It is put back on touch release over the
    /// button and on mouse exit.
    /// </summary>
    public Texture2D normal_texture;
    /// <summary>
    /// Click sound, started by play_btn_sound only when the Sound preference equals 1.
    /// </summary>
    public AudioSource btn_sound;
    /// <summary>
    /// Highlight texture, shown on touch start or mouse enter, but only while upgradestatus is
    /// true.
    /// </summary>
    public Texture2D selectr_texture;
    /// <summary>
    /// Tints for the four stat buttons, indexed by UpGardeBtn. The color alpha is both display and
    /// state: 0.5 marks a stat that can still be bought, and 0.094 marks one that is maxed or
    /// priced above TOTAL_DOLLAR. The last line of Start and of ActionUp compares this alpha with
    /// 0.5 exactly.
    /// </summary>
    public GUITexture[] upgrade_btns_disable;
    /// <summary>
    /// Parent of the upgrade widgets. It is switched off when the selected Al_Khalid or Leopard_2A7
    /// is saved as Locked, and switched on in every other path through Start.
    /// </summary>
    public GameObject UpGradePanel;
    /// <summary>
    /// Progress bars, one per stat. Each bar shows its level by setting its x scale to level / 100,
    /// so a saved 50 gives half width and 100 gives the full bar.
    /// </summary>
    public GameObject[] Upgrade_bar;
    /// <summary>
    /// Price labels, one per stat. Their text is read back as state: the affordability checks
    /// compare it with the strings 200, 400, 800 and 1000. A cleared label on a maxed stat, or any
    /// other text, is never greyed by those checks.
    /// </summary>
    public GUIText[] Dollars_To_Upgrade_bar;
    public GameObject[] tanks;

    /// <summary>
    /// Stat choices. The numeric values are used directly as array indices into
    /// upgrade_btns_disable, Upgrade_bar and Dollars_To_Upgrade_bar, so renumbering them moves
    /// every lookup.
    /// </summary>
    public enum UpGardeBtn
    {
        Upgrade_Armor = 0,
        Upgrade_Speed = 1,
        Upgrade_Damage =2,
        Upgrade_ReloadTime = 3
    }
	/// <summary>
	/// Which stat this instance buys, set in the inspector. It selects the switch case in ActionUp
	/// and indexes this button's own tint when upgradestatus is refreshed.
	/// </summary>
	public UpGardeBtn btns;
    /// <summary>
    /// Current tank name, read with Panzer as the fallback, so a missing CurrentTANK key counts as
    /// the Panzer wherever tank_name is tested.
    /// </summary>
    string tank_name;

    /// <summary>
    /// Gates only the highlight texture and the sound. A touch release or mouse up still calls
    /// ActionUp whatever its value, and ActionUp checks level and balance on its own.
    /// </summary>
    bool upgradestatus;
	// Use this for initialization
	void Start ()
    {
        // A missing key makes PlayerPrefs.GetFloat return 0, here and in every later read without
        // a default, so a fresh save starts each stat at level 0 with a price of 200.
        PlayerPrefs.GetFloat(Utils.ARMOR_BAR, 0);
        PlayerPrefs.GetFloat(Utils.SPEED_BAR, 0);
        PlayerPrefs.GetFloat(Utils.DAMAGE_BAR, 0);
        PlayerPrefs.GetFloat(Utils.RELOAD_BAR, 0);
        // The pairings in the name checks below tie the TANKB keys to the Al_Khalid and the TANKC
        // keys to the Leopard_2A7. The unprefixed keys belong to the Panzer.
        PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR, 0);
        PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR, 0);

        // First pass for the saved tank: every stat below 100 gets the 0.5 buyable tint. A stat
        // already at 100 keeps whatever tint it had until the label section further down greys it.
        // The three names are distinct literals, so at most one of these three blocks runs.
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Panzer")
        {
            // Example: ARMOR_BAR at 75 is not 100, so slot 0 gets alpha 0.5. It keeps that alpha
            // unless the dollar check below finds the shown price too high.
            if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) != 100)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                // Each check below overwrites upgradestatus; the end of Start sets it from this
                // button's own stat, as its alpha then shows.
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // speed
            if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) != 100)
            {
                // Speed uses tint slot 1. Damage and reload repeat the same test on slots 2 and 3,
                // and each test touches only its own slot.
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Damage
            if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) != 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Reload
            if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) != 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
        } // check for jeep
        // Same pass for the Al_Khalid, reading the TANKB keys, with the same slot numbers as the
        // Panzer.
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Al_Khalid")
        {
            if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) != 100)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // speed
            if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) != 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Damage
            if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) != 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Reload
            if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) != 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;


        }// check for truck
        // Same pass for the Leopard_2A7, reading the TANKC keys.
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Leopard_2A7")
        {
            if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) != 100)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // speed
            if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) != 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Damage
            if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) != 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Reload
            if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) != 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
        }// chech for leopard
        // Affordability pass, run for any of the three known tank names. Each price label is
        // compared with TOTAL_DOLLAR, and the slot is greyed when the shown price is higher.
        // Example: a label of 800 with 650 dollars gives alpha 0.094, while with exactly 800
        // dollars the tint set above stays at 0.5. Each label's else-if chain can match only one
        // price.
        if ((PlayerPrefs.GetString(Utils.CurrentTANK) == "Panzer") || (PlayerPrefs.GetString(Utils.CurrentTANK) == "Al_Khalid") || (PlayerPrefs.GetString(Utils.CurrentTANK) == "Leopard_2A7"))
        {
            // amount 1
            if (Dollars_To_Upgrade_bar[0].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                // Price 200 with fewer than 200 dollars. The 0.094 alpha set here is what the last
                // line of Start reads as not buyable.
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[0].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[0].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[0].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            // amount 2
            if (Dollars_To_Upgrade_bar[1].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                // Slot 1 gets the same four price tests. Each label is tested on its own, so a 200
                // speed step can stay active while a 1000 armor step is greyed.
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[1].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[1].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[1].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            // amount 3
            if (Dollars_To_Upgrade_bar[2].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[2].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[2].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[2].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            // amount 4
            if (Dollars_To_Upgrade_bar[3].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                // Reload slot, same rule. With 0 dollars every label showing one of the four
                // prices is greyed, because 0 is below all of them.
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[3].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[3].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[3].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
        }
        // Second pass picks the widgets for the current tank. If CurrentTANK is missing, none of
        // the name checks above matched and neither earlier pass ran. The Panzer fallback here
        // still sends the call to the last else branch, which draws the Panzer bars and labels.
        tank_name = PlayerPrefs.GetString(Utils.CurrentTANK, "Panzer");
        if (tank_name.Equals("Al_Khalid"))
        {
            // disable upgrades for locked tank
            if (PlayerPrefs.GetString(Utils.TankB_STATUS).Equals("Locked"))
                UpGradePanel.SetActive(false);
            else
            {
                // An unlocked Al_Khalid shows the panel and loads its TANKB values. A Locked one
                // hides the panel and skips all bar, label and tint updates.
                UpGradePanel.SetActive(true);
                // Bars scale by level / 100: a saved 25 gives x scale 0.25 and a saved 100 gives
                // 1. The y and z scales stay fixed at 1.
                Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1f, 1f);
                Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1f, 1f);
                Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1f, 1f);
                Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1f, 1f);

                // Price ladder for the next level: level 0 costs 200, 25 costs 400, 50 costs 800
                // and 75 costs 1000, so a full stat costs 2400. At 100 the label is cleared and
                // the slot greyed. Exact float compares mean that a saved value outside these five
                // matches no branch and leaves the label and tint untouched.
                if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 0)
                {
                    Dollars_To_Upgrade_bar[0].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[0].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[0].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[0].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 100)
                {
                    // Maxed armor is greyed and unpriced. The first pass skipped this slot because
                    // its bar equals 100, so this is the only tint it gets in Start.
                    upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[0].text = string.Empty;
                }
                // speed
                if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 0)
                {
                    // Speed follows the same ladder on label and tint slot 1. Each stat is priced
                    // from its own key, so one maxed stat does not affect the others.
                    Dollars_To_Upgrade_bar[1].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[1].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[1].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[1].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 100)
                {
                    upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[1].text = string.Empty;
                }
                // Damage
                if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 0)
                {
                    Dollars_To_Upgrade_bar[2].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[2].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[2].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[2].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 100)
                {
                    upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[2].text = string.Empty;
                }
                // Reload speed
                if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 0)
                {
                    // Reload follows the same ladder on slot 3. Example: TANKB_RELOAD_BAR at 50
                    // shows 800, and after one purchase it would show 1000.
                    Dollars_To_Upgrade_bar[3].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[3].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[3].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[3].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 100)
                {
                    upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[3].text = string.Empty;
                }
            }
        }// check for truck
        else if (tank_name.Equals("Leopard_2A7"))
        {
            // disable upgrades for locked tank
            if (PlayerPrefs.GetString(Utils.TankC_STATUS).Equals("Locked"))
                UpGradePanel.SetActive(false);
            else
            {
                // An unlocked Leopard_2A7 shows the panel and loads its TANKC values. Its lock
                // state comes from its own status key, separate from the Al_Khalid's.
                UpGradePanel.SetActive(true);
                // Same level / 100 scaling as the Al_Khalid branch, using the four TANKC bars.
                Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1f, 1f);
                Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1f, 1f);
                Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1f, 1f);
                Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1f, 1f);

                // Same ladder, read from the TANKC keys. The label text written here is what
                // ActionUp's final affordability pass compares against after the next purchase.
                if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 0)
                {
                    Dollars_To_Upgrade_bar[0].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 25)
                {
                    Debug.Log(PlayerPrefs.GetFloat(Utils.ARMOR_BAR));
                    Dollars_To_Upgrade_bar[0].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[0].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[0].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 100)
                {
                    // A maxed Leopard_2A7 armor is greyed with an empty label, which keeps it out
                    // of every price comparison.
                    upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[0].text = string.Empty;
                }
                // speed
                if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 0)
                {
                    Dollars_To_Upgrade_bar[1].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[1].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[1].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[1].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 100)
                {
                    upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[1].text = string.Empty;
                }
                // Damage
                if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 0)
                {
                    Dollars_To_Upgrade_bar[2].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[2].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[2].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[2].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 100)
                {
                    upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[2].text = string.Empty;
                }
                // Reload speed
                if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 0)
                {
                    Dollars_To_Upgrade_bar[3].text = "200";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 25)
                {
                    Dollars_To_Upgrade_bar[3].text = "400";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 50)
                {
                    Dollars_To_Upgrade_bar[3].text = "800";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 75)
                {
                    Dollars_To_Upgrade_bar[3].text = "1000";
                }
                else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 100)
                {
                    upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                    Dollars_To_Upgrade_bar[3].text = string.Empty;
                }
            }
        }// chech for leopard
        else
        {
            // Reached for the Panzer and for any name other than the two checked above. This path
            // has no lock check, so the panel is always shown.
            UpGradePanel.SetActive(true);
            // The Panzer bars use the unprefixed keys. Example: SPEED_BAR at 75 gives bar 1 an x
            // scale of 0.75.
            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1f, 1f);
            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1f, 1f);
            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1f, 1f);
            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1f, 1f);
            // amount 1
            if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 0)
            {
                // The Panzer ladder matches the other tanks: 200, 400, 800 and 1000 for levels 0
                // to 75, and an empty label at 100.
                Dollars_To_Upgrade_bar[0].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[0].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[0].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[0].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 100)
            {
                // Maxed Panzer armor gets the grey tint here. The first pass left the slot alone
                // because its bar was 100.
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[0].text = string.Empty;
            }
            // amount 2
            if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[1].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[1].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[1].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[1].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[1].text = string.Empty;
            }
            // amount 3
            if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[2].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[2].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[2].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[2].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[2].text = string.Empty;
            }
            // amount 4
            if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[3].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[3].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[3].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[3].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[3].text = string.Empty;
            }
        }
        // The exact float compare holds because this class assigns alpha only the literals 0.5 and
        // 0.094. A slot whose tint was never set here, for example a stat at 100 of a tank whose
        // section was skipped, keeps its scene alpha, and upgradestatus is true only if that alpha
        // is exactly 0.5.
        upgradestatus = upgrade_btns_disable[(int)btns].color.a == 0.5f; // this button's own stat
    }

    /// <summary>
    /// Plays the click only when the Sound preference is exactly 1. Any other value, including a
    /// missing key read as 0, stays silent.
    /// </summary>
    private void play_btn_sound()
    {
        if (PlayerPrefs.GetInt(Utils.Sound) == 1)
        {
            btn_sound.Play();
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Each touch is handled on its own, so several fingers can start or end presses in the
        // same frame.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // A press only highlights, and only when this button is under the finger and
                // upgradestatus allows it. No purchase happens on press.
                if (touch.phase == TouchPhase.Began)
                {
                    if (GetComponent<GUITexture>().HitTest(touch.position) && upgradestatus == true)
                    {
                        GetComponent<GUITexture>().texture = selectr_texture;
                        play_btn_sound();
                    }
                }
                // A release over the button restores the idle texture and tries the purchase,
                // whether or not the press highlighted. A finger lifted off the button fails
                // HitTest and buys nothing.
                if (touch.phase == TouchPhase.Ended)
                {
                    if (GetComponent<GUITexture>().HitTest(touch.position))
                    {
                        GetComponent<GUITexture>().texture = normal_texture;
                        ActionUp();
                    }
                }
            }
        }
        // On Android, Unity reports the back key as Escape, and pressing it loads the
        // SelectMission scene. On other platforms this block does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsMobile())
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.LoadLevel("SelectMission");
                }
            }
        }
    }
    /// <summary>
    /// The mouse handlers serve non-Android builds. Unity calls them for the GUIElement or collider
    /// on this object. Enter highlights and plays the sound only while upgradestatus is true.
    /// </summary>
    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            if (upgradestatus == true)
            {
                GetComponent<GUITexture>().texture = selectr_texture;
                play_btn_sound();
            }
        }
    }

    /// <summary>
    /// Exit always restores the idle texture, even if Enter did not highlight.
    /// </summary>
    void OnMouseExit()
    {
        if (!IsMobile())
        {
            GetComponent<GUITexture>().texture = normal_texture;
        }
    }

    /// <summary>
    /// Mouse release uses the same purchase path as a touch release. Unity sends OnMouseUp to the
    /// object the press began on.
    /// </summary>
    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    /// <summary>
    /// Only Android counts as mobile. The touch loop in Update runs on every platform, while the
    /// mouse handlers and the Escape exit depend on this test.
    /// </summary>
    private bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }
    /// <summary>
    /// Purchase path, in five steps. It first resets every non-maxed stat of the current tank to
    /// the 0.5 tint. It then buys one level of the stat in btns if the level and TOTAL_DOLLAR
    /// allow. Next it rewrites the price labels from the new levels and greys any stat whose shown
    /// price now exceeds the balance. Last, it reads upgradestatus back from this button's tint.
    /// The reset must come first, because the later steps can only lower alpha.
    /// </summary>
    private void ActionUp()
    {
        // check for jeep
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Panzer")
        {
            // Re-enable pass for the Panzer, the same test as in Start. A stat greyed earlier for
            // lack of money turns 0.5 again here and is greyed again below if it is still
            // unaffordable. This uses GetString without a default, so it runs only when
            // CurrentTANK is saved.
            if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) != 100)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // speed
            if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) != 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Damage
            if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) != 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Reload
            if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) != 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
        }
        // Al_Khalid re-enable pass over the TANKB keys, with the same slots.
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Al_Khalid")
        {
            if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) != 100)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // speed
            if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) != 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Damage
            if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) != 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Reload
            if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) != 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
        }// check for truck
        // Leopard_2A7 re-enable pass over the TANKC keys.
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Leopard_2A7")
        {
            if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) != 100)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // speed
            if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) != 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Damage
            if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) != 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
            // Reload
            if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) != 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                upgradestatus = true;
            }
            else
                upgradestatus = false;
        }// chech for leopard

        // Purchases branch on tank_name, which falls back to Panzer. A saved name that is none of
        // the three buys nothing, and the labels keep their text.
        tank_name = PlayerPrefs.GetString(Utils.CurrentTANK, "Panzer");
        if (tank_name == "Panzer")
        {
            // One level per call. Example: ARMOR_BAR at 25 with 500 dollars matches the 25 branch,
            // so 400 is spent, 100 remains, the bar becomes 50 and its scale 0.5. With 300 dollars
            // no branch matches and nothing changes.
            switch (btns)
            {
                case UpGardeBtn.Upgrade_Armor:// check if fully upgradded or not
                    // The outer test stops a maxed stat. Each inner branch needs both the exact
                    // current level and enough dollars, so at most one step is bought per call.
                    if ((PlayerPrefs.GetFloat(Utils.ARMOR_BAR) < 100) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) > 0))
                    {
                        if ((PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            // The new balance comes from a fresh read of TOTAL_DOLLAR. It cannot
                            // go below 0, because the branch required at least the price.
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 25);
                            // The scale comes from a re-read of the key just written, so the bar
                            // shows the new level in the same frame.
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 50);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 75);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.ARMOR_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Speed, damage and reload use the same ladder with their own keys. Only the bar
                // index differs: 1, 2 and 3.
                case UpGardeBtn.Upgrade_Speed:
                    if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.SPEED_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.SPEED_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.SPEED_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.SPEED_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.SPEED_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Damage, bar index 2. Example: DAMAGE_BAR at 75 with 1200 dollars reaches 100 and
                // leaves 200.
                case UpGardeBtn.Upgrade_Damage:
                    if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.DAMAGE_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.DAMAGE_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.DAMAGE_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.DAMAGE_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Reload, bar index 3. Once it reaches 100 the outer test blocks any further
                // spend.
                case UpGardeBtn.Upgrade_ReloadTime:
                    if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.RELOAD_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.RELOAD_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.RELOAD_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.RELOAD_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.RELOAD_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
            }
            // amount 1
            if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 0)
            {
                // Labels are rebuilt after the purchase so the next price shows at once. For
                // example, a step from 50 to 75 changes the label from 800 to 1000.
                Dollars_To_Upgrade_bar[0].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[0].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[0].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[0].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.ARMOR_BAR) == 100)
            {
                // Maxing a stat clears its label, which removes it from the affordability checks
                // at the end. The re-enable pass skips stats at 100, so it stays grey on later
                // calls too.
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[0].text = string.Empty;
            }
            // amount 2
            if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[1].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[1].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[1].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[1].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.SPEED_BAR) == 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[1].text = string.Empty;
            }
            // amount 3
            if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[2].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[2].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[2].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[2].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.DAMAGE_BAR) == 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[2].text = string.Empty;
            }
            // amount 4
            if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[3].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[3].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[3].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[3].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.RELOAD_BAR) == 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[3].text = string.Empty;
            }
        }
        // Al_Khalid purchases use the TANKB keys with the same four prices and bar indices as the
        // Panzer.
        if (tank_name.Equals("Al_Khalid"))
        {
            switch (btns)
            {
                #region Upgrade truck start
                // Example: TANKB_ARMOR_BAR at 0 with 250 dollars buys the first step, leaving 50
                // dollars and a bar at 0.25.
                case UpGardeBtn.Upgrade_Armor:// check if fully upgradded or not
                    if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_ARMOR_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_ARMOR_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_ARMOR_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_ARMOR_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Speed for the Al_Khalid. The ladder and the price per level match the armor case
                // above.
                case UpGardeBtn.Upgrade_Speed:
                    if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_SPEED_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_SPEED_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_SPEED_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_SPEED_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Damage for the Al_Khalid, on bar index 2.
                case UpGardeBtn.Upgrade_Damage:
                    if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_DAMAGE_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_DAMAGE_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_DAMAGE_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_DAMAGE_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Reload for the Al_Khalid, on bar index 3.
                case UpGardeBtn.Upgrade_ReloadTime:
                    if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_RELOAD_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_RELOAD_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_RELOAD_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKB_RELOAD_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) / 100, 1f, 1f);
                        }
                    }
                    break; 
                #endregion
            }
            // amount 1
            if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 0)
            {
                // Label rebuild for the Al_Khalid, using the same ladder as Start, so the two
                // always agree on the price shown for a level.
                Dollars_To_Upgrade_bar[0].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[0].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[0].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[0].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR) == 100)
            {
                // Maxed Al_Khalid armor is greyed and unpriced.
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[0].text = string.Empty;
            }
            // amount 2
            if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[1].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[1].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[1].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[1].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_SPEED_BAR) == 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[1].text = string.Empty;
            }
            // amount 3
            if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[2].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[2].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[2].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[2].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_DAMAGE_BAR) == 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[2].text = string.Empty;
            }
            // amount 4
            if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[3].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[3].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[3].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[3].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKB_RELOAD_BAR) == 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[3].text = string.Empty;
            }
        }
      // check current tank is leopard
        if(tank_name .Equals( "Leopard_2A7"))
        {
            // Leopard_2A7 purchase path, keyed by TANKC. tank_name was read once above, so the
            // three tank checks all see the same name and at most one runs.
            switch (btns)
            {
                #region Upgrade leopard start
                // Example: TANKC_ARMOR_BAR at 50 with 800 dollars buys the step to 75 and leaves
                // 0. The rebuilt label then reads 1000, and the final pass greys it.
                case UpGardeBtn.Upgrade_Armor:// check if fully upgradded or not
                    if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_ARMOR_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_ARMOR_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_ARMOR_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_ARMOR_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[0].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Speed for the Leopard_2A7, on bar index 1.
                case UpGardeBtn.Upgrade_Speed:
                    if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_SPEED_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_SPEED_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_SPEED_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_SPEED_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[1].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Damage for the Leopard_2A7, on bar index 2.
                case UpGardeBtn.Upgrade_Damage:
                    if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_DAMAGE_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_DAMAGE_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_DAMAGE_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_DAMAGE_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[2].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                // Reload for the Leopard_2A7, on bar index 3.
                case UpGardeBtn.Upgrade_ReloadTime:
                    if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) < 100)
                    {
                        if ((PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 0) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 200))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_RELOAD_BAR, 25);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 200);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 25) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 400))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_RELOAD_BAR, 50);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 400);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 50) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 800))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_RELOAD_BAR, 75);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 800);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1f, 1f);
                        }
                        else if ((PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 75) && (PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) >= 1000))
                        {
                            PlayerPrefs.SetFloat(Utils.TANKC_RELOAD_BAR, 100);
                            PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) - 1000);
                            Upgrade_bar[3].transform.localScale = new Vector3(PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) / 100, 1f, 1f);
                        }
                    }
                    break;
                #endregion
            }
            // amount 1
            if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 0)
            {
                // Label rebuild for the Leopard_2A7, from the TANKC values just written.
                Dollars_To_Upgrade_bar[0].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[0].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[0].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[0].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_ARMOR_BAR) == 100)
            {
                // Maxed Leopard_2A7 armor is greyed with an empty label.
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[0].text = string.Empty;
            }
            // amount 2
            if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[1].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[1].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[1].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[1].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_SPEED_BAR) == 100)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[1].text = string.Empty;
            }
            // amount 3
            if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[2].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[2].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[2].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[2].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_DAMAGE_BAR) == 100)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[2].text = string.Empty;
            }
            // amount 4
            if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 0)
            {
                Dollars_To_Upgrade_bar[3].text = "200";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 25)
            {
                Dollars_To_Upgrade_bar[3].text = "400";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 50)
            {
                Dollars_To_Upgrade_bar[3].text = "800";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 75)
            {
                Dollars_To_Upgrade_bar[3].text = "1000";
            }
            else if (PlayerPrefs.GetFloat(Utils.TANKC_RELOAD_BAR) == 100)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                Dollars_To_Upgrade_bar[3].text = string.Empty;
            }
        }
        // Final affordability pass, using the fresh labels and the balance left after any spend.
        // Example: after spending down to 300 dollars, every label reading 400, 800 or 1000 turns
        // grey, while a 200 label keeps the 0.5 tint from the re-enable pass.
        if (PlayerPrefs.GetString(Utils.CurrentTANK) == "Panzer" || PlayerPrefs.GetString(Utils.CurrentTANK) == "Al_Khalid" || PlayerPrefs.GetString(Utils.CurrentTANK) == "Leopard_2A7")
        {
            // amount 1
            if (Dollars_To_Upgrade_bar[0].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                // This 0.094 alpha is what the last line reads when this slot is the button's own
                // stat.
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[0].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[0].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[0].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[0].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            // amount 2
            if (Dollars_To_Upgrade_bar[1].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                // Speed slot, the same four tests. Each label matches at most one price string.
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[1].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[1].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[1].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[1].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            // amount 3
            if (Dollars_To_Upgrade_bar[2].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[2].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[2].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[2].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[2].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            // amount 4
            if (Dollars_To_Upgrade_bar[3].text == "200" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 200)
            {
                // Reload slot, the same four tests. An empty label matches none of them, so a
                // maxed stat keeps the grey it got from the label rebuild.
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[3].text == "400" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 400)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[3].text == "800" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 800)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
            else if (Dollars_To_Upgrade_bar[3].text == "1000" && PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR) < 1000)
            {
                upgrade_btns_disable[3].color = new Color(0.5f, 0.5f, 0.5f, 0.094f); // set upgrade btn to disable
                upgradestatus = false;
            }
        }
        // Runs after every tint change in the call, so the flag matches the final alpha. Example:
        // a stat just bought to 100 gets 0.094 above, its flag turns false, and the next press no
        // longer highlights.
        upgradestatus = upgrade_btns_disable[(int)btns].color.a == 0.5f; // this button's own stat
    }
}
