using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
    [Fact]
    public void J9_EachTankWearsItsOwnTextureOnItsThreeParts()
    {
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
    public void J7_UpgradeBuysAStepForTheCurrentTankOnly()
    {
        PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
        PlayerPrefs.SetString(Utils.TankB_STATUS, "UnLocked");
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 1000);
        UpgradeBtn[] upgrade = UpgradePanel(out GameObject panel);
        Host.Frame();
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
}
