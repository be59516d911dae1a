/*
 * Checks the garage scripts that skin the chosen tank, browse and unlock tanks and buy upgrades,
 * with PlayerPrefs as their only store. CurrentTANK names the tank; the Panzer's levels sit under
 * the plain keys such as ARMOR_BAR, the Al Khalid's under TANKB_ and the Leopard's under TANKC_;
 * TOTAL_DOLLAR, KILL_COUNT and the status strings set prices and locks. The builders here give
 * every button the same arrays, so a press on one script changes what the others show. Buttons
 * show state by alpha: 0.5 usable, 0.094 dimmed.
 */
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
    [Fact]
    public void EachTankWearsItsOwnTextureOnItsThreeParts()
    {
        // Textures follow the order of the tank names, so tank i must wear texture i on all three
        // parts, and its CurrentTANK must stay as set.
        var textures = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
        string[] names = { "Panzer", "Al_Khalid", "Leopard_2A7" };
        for (int i = 0; i < names.Length; i++)
        {
            Host.Reset();
            PlayerPrefs.SetString(Utils.CurrentTANK, names[i]);
            var skin = new GameObject("Player").AddComponent<CurrentTank>();
            skin.TankTexture = textures;
            skin.TankPart1 = new GameObject("Body").AddComponent<Renderer>().gameObject;
            skin.TankPart2 = new GameObject("Turret").AddComponent<Renderer>().gameObject;
            skin.TankPart3 = new GameObject("Gun").AddComponent<Renderer>().gameObject;
            Host.Frame();

            foreach (GameObject part in new[] { skin.TankPart1, skin.TankPart2, skin.TankPart3 })
                Assert.Same(textures[i], part.GetComponent<Renderer>().material.mainTexture);
            Assert.Equal(names[i], PlayerPrefs.GetString(Utils.CurrentTANK));
        }

        // Home goes to mission selection.
        Host.TapKey(KeyCode.Home);
        Host.Frame();
        Assert.Equal("SelectMission", Application.loadedLevelName);
    }

    /// <summary>The garage's upgrade panel: four buttons sharing their bars, price labels and panel.</summary>
    static UpgradeBtn[] UpgradePanel(out GameObject panel)
    {
        panel = new GameObject("UpgradePanel");
        var buttons = new GUITexture[4];
        var bars = new GameObject[4];
        var prices = new GUIText[4];
        for (int i = 0; i < 4; i++)
        {
            buttons[i] = Gui("Upgrade" + i, 100 * i, 0);
            bars[i] = new GameObject("Bar" + i);
            prices[i] = Label("Price" + i);
        }
        var scripts = new UpgradeBtn[4];
        for (int i = 0; i < 4; i++)
        {
            scripts[i] = buttons[i].gameObject.AddComponent<UpgradeBtn>();
            // The enum value picks which stat the button buys; these tests use 0 for armour, 1 for
            // speed and 2 for damage.
            scripts[i].btns = (UpgradeBtn.UpGardeBtn)i;
            scripts[i].upgrade_btns_disable = buttons;
            scripts[i].Upgrade_bar = bars;
            scripts[i].Dollars_To_Upgrade_bar = prices;
            scripts[i].UpGradePanel = panel;
            scripts[i].btn_sound = Audio("Click");
        }
        return scripts;
    }

    [Fact]
    public void UpgradeBuysAStepForTheCurrentTankOnly()
    {
        PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
        PlayerPrefs.SetString(Utils.TankB_STATUS, "UnLocked");
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 1000);
        UpgradeBtn[] upgrade = UpgradePanel(out GameObject panel);
        Host.Frame();
        // The first step costs 200; one press buys 25 levels for the Al Khalid only
        // (TANKB_ARMOR_BAR, not the Panzer's ARMOR_BAR), takes 200 of the 1000, and the next step
        // shows 400.
        Assert.Equal("200", upgrade[0].Dollars_To_Upgrade_bar[0].text);

        upgrade[0].SendMessage("OnMouseUp");
        Assert.Equal(25, PlayerPrefs.GetFloat(Utils.TANKB_ARMOR_BAR));
        Assert.Equal(0, PlayerPrefs.GetFloat(Utils.ARMOR_BAR));
        Assert.Equal(800, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal(0.25f, upgrade[0].Upgrade_bar[0].transform.localScale.x);
        Assert.Equal("400", upgrade[0].Dollars_To_Upgrade_bar[0].text);

        // The Leopard's panel follows the Leopard's lock, not the Al Khalid's.
        Host.Reset();
        PlayerPrefs.SetString(Utils.CurrentTANK, "Leopard_2A7");
        PlayerPrefs.SetString(Utils.TankB_STATUS, "Locked");
        PlayerPrefs.SetString(Utils.TankC_STATUS, "UnLocked");
        UpgradePanel(out panel);
        Host.Frame();
        Assert.True(panel.activeSelf);
    }

    /// <summary>The garage's Next, Back and unlock buttons, sharing the three tanks and their bars.</summary>
    static SelectTank[] Garage()
    {
        var next = Gui("Next", 0, 0);
        var back = Gui("Back", 100, 0);
        var unlock = Gui("Unlock", 200, 0);
        var tanks = new[] { new GameObject("Panzer"), new GameObject("Al_Khalid"), new GameObject("Leopard_2A7") };
        var locks = new[] { new GameObject("Lock1"), new GameObject("Lock2") };
        GameObject bars = new GameObject("Bars");
        GUIText name = Label("TankName");
        var scripts = new SelectTank[3];
        GUITexture[] guis = { next, back, unlock };
        for (int i = 0; i < 3; i++)
        {
            scripts[i] = guis[i].gameObject.AddComponent<SelectTank>();
            // Button 0 is Next, 1 Back and 2 Unlock, as the tests press them.
            scripts[i].btn = (SelectTank.ArrowsBtn)i;
            scripts[i].gui_next = next;
            scripts[i].gui_back = back;
            scripts[i].tanks = tanks;
            scripts[i].tanklock = locks;
            scripts[i].bars = bars;
            scripts[i].Tank_name = name;
            scripts[i].Armor_bar = Child(bars, "Armor");
            scripts[i].Speed_bar = Child(bars, "Speed");
            scripts[i].Damage_bar = Child(bars, "Damage");
            scripts[i].ReloadTime_bar = Child(bars, "Reload");
            scripts[i].BG_music = Audio("Music");
            scripts[i].btn_sound = Audio("Click");
        }
        return scripts;
    }

    [Fact]
    public void NextAndBackBrowseTheTanks()
    {
        PlayerPrefs.SetString(Utils.TankC_STATUS, "UnLocked");
        PlayerPrefs.SetFloat(Utils.TANKC_SPEED_BAR, 75);
        SelectTank[] garage = Garage();
        SelectTank next = garage[0], back = garage[1];
        Host.Frame();
        // The garage starts on the Panzer, named PANZER, with Back dimmed because no tank comes
        // before it.
        Assert.Equal("PANZER", next.Tank_name.text);
        Assert.Equal(0.094f, next.gui_back.color.a);

        // Next shows the locked Al Khalid with its lock and without stat bars, and leaves the
        // Panzer as the current tank, since a locked tank is not chosen.
        next.SendMessage("OnMouseUp");
        Assert.True(next.tanks[1].activeSelf);
        Assert.False(next.tanks[0].activeSelf);
        Assert.Equal("Al Khalid", next.Tank_name.text);
        Assert.False(next.bars.activeSelf);
        Assert.True(next.tanklock[0].activeSelf);
        Assert.Equal("Panzer", PlayerPrefs.GetString(Utils.CurrentTANK));

        // Tap acts as a touch; two taps from the Al Khalid stop at the last tank, the unlocked
        // Leopard, which becomes current, shows speed 75 as a 0.75 bar and dims Next.
        Tap(next.gui_next);
        Tap(next.gui_next);
        Assert.True(next.tanks[2].activeSelf);
        Assert.False(next.tanks[1].activeSelf);
        Assert.Equal("Leopard 2A7", next.Tank_name.text);
        Assert.True(next.bars.activeSelf);
        Assert.Equal(0.75f, next.Speed_bar.transform.localScale.x);
        Assert.Equal(0.094f, next.gui_next.color.a);
        Assert.Equal("Leopard_2A7", PlayerPrefs.GetString(Utils.CurrentTANK));

        // Three presses of Back from the Leopard reach the Panzer; the third does nothing at the
        // first tank.
        back.SendMessage("OnMouseUp");
        back.SendMessage("OnMouseUp");
        back.SendMessage("OnMouseUp");
        Assert.True(next.tanks[0].activeSelf);
        Assert.Equal("Panzer", PlayerPrefs.GetString(Utils.CurrentTANK));
    }

    [Fact]
    public void UnlockTakesTheMoneyOnceAtTheThresholds()
    {
        PlayerPrefs.SetInt(Utils.KILL_COUNT, 250);
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 3000);
        var unlockButtons = new GameObject("UnlockButtons").AddComponent<UnlockBtn>();
        unlockButtons.unlockbtn = new[] { Gui("Unlock1"), Gui("Unlock2") };
        SelectTank[] garage = Garage();
        Host.Frame();
        // With 250 kills and 3000 money only the first unlock is offered at 0.5; the second stays
        // dimmed.
        Assert.Equal(0.5f, unlockButtons.unlockbtn[0].color.a);
        Assert.Equal(0.094f, unlockButtons.unlockbtn[1].color.a);

        // Next, then Unlock twice: the Al Khalid costs 2500 and is paid once, leaving 500; it is
        // unlocked, shown with its bars and made current.
        garage[0].SendMessage("OnMouseUp");
        garage[2].SendMessage("OnMouseUp");
        garage[2].SendMessage("OnMouseUp");
        Assert.Equal(500, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal("UnLocked", PlayerPrefs.GetString(Utils.TankB_STATUS));
        Assert.False(garage[0].tanklock[0].activeSelf);
        Assert.True(garage[0].bars.activeSelf);
        Assert.Equal("Al_Khalid", PlayerPrefs.GetString(Utils.CurrentTANK));

        // Tank 2 needs 500 kills as well as 5000 money.
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 6000);
        garage[0].SendMessage("OnMouseUp");
        garage[2].SendMessage("OnMouseUp");
        // With 6000 money but only 250 kills the press does nothing and the status stays unset; at
        // 500 kills it costs 5000, leaving 1000, and the lock goes.
        Assert.Equal(6000, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal("", PlayerPrefs.GetString(Utils.TankC_STATUS));
        PlayerPrefs.SetInt(Utils.KILL_COUNT, 500);
        garage[2].SendMessage("OnMouseUp");
        Assert.Equal(1000, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.False(garage[0].tanklock[1].activeSelf);
    }

    [Fact]
    public void OnAndroidTheGarageTakesTouchesNotTheMouseAndEscapeGoesHome()
    {
        Host.SetPlatform(RuntimePlatform.Android);
        SelectTank[] garage = Garage();
        Host.Frame();
        // On Android OnMouseUp is ignored and only a touch moves to the next tank, which TANK_NO
        // records; Escape then loads Home.
        garage[0].SendMessage("OnMouseUp");
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.TANK_NO));
        Tap(garage[0].gui_next);
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.TANK_NO));

        Host.TapKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void PricesFollowLevelsAndUnaffordableOrMaxedStatsDim()
    {
        PlayerPrefs.SetString(Utils.CurrentTANK, "Panzer");
        PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 75);
        PlayerPrefs.SetFloat(Utils.SPEED_BAR, 100);
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 1000);
        UpgradeBtn[] upgrade = UpgradePanel(out GameObject panel);
        Host.Frame();
        GUIText[] prices = upgrade[0].Dollars_To_Upgrade_bar;
        GUITexture[] buttons = upgrade[0].upgrade_btns_disable;
        Assert.True(panel.activeSelf);
        // Armour at 75 costs 1000 for its last step; speed at 100 is maxed, so it shows no price
        // and is dimmed; damage at 0 costs 200 and is affordable.
        Assert.Equal("1000", prices[0].text);
        Assert.Equal("", prices[1].text);
        Assert.Equal(0.094f, buttons[1].color.a);
        Assert.Equal("200", prices[2].text);
        Assert.Equal(0.5f, buttons[2].color.a);

        // The last armour step spends all 1000: armour is maxed with a blank price, and with no
        // money left damage dims too and pressing it buys nothing.
        Tap(buttons[0]);
        Assert.Equal(100, PlayerPrefs.GetFloat(Utils.ARMOR_BAR));
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal("", prices[0].text);
        Assert.Equal(0.094f, buttons[0].color.a);
        Assert.Equal(0.094f, buttons[2].color.a);

        upgrade[2].SendMessage("OnMouseUp");
        Assert.Equal(0, PlayerPrefs.GetFloat(Utils.DAMAGE_BAR));

        // A locked tank's panel is hidden.
        Host.Reset();
        PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
        PlayerPrefs.SetString(Utils.TankB_STATUS, "Locked");
        UpgradePanel(out panel);
        Host.Frame();
        Assert.False(panel.activeSelf);
    }
}
