/*
 * Tests the in-mission UI scripts. GameBtn panel buttons pause, resume and load scenes, and
 * Time.timeScale stands for the paused state (0 paused, 1 running). A mission-unlock flow runs
 * through PlayerHealth, InformationBox, congratsBox, IntractionBox and MissionKills, which all
 * read the same PlayerPrefs. ResetRotation, Fire and the BarC layout are also checked. Each test
 * loads a level or builds objects and then drives them by Tap, SendMessage or Host.TapKey, with
 * Host.Frame between steps.
 */
using UnityEngine;
using Xunit;

public class MissionUiTests : SceneTest
{
    /// <summary>
    /// Each action gets its own GUITexture, 100 px right per enum value, so taps on different
    /// buttons do not overlap. The panel fields take Panels() by index.
    /// </summary>
    static GameBtn PanelButton(GameBtn.Btns action, GameObject[] panels)
    {
        var button = Gui(action.ToString(), 100 * (int)action, 0).gameObject.AddComponent<GameBtn>();
        button.Panelbtn = action;
        button.audio_source = Audio("Click");
        button.UIpanel = panels[0];
        button.Pausepanel = panels[1];
        button.GameOverPanel = panels[2];
        button.RequiementBox = panels[3];
        button.CongrtsBox = panels[4];
        button.Loading_window = panels[5];
        return button;
    }

    /// <summary>
    /// PanelButton relies on this order: UI, Pause, GameOver, Requirement, Congrats, Loading.
    /// </summary>
    static GameObject[] Panels()
    {
        return new[] { new GameObject("UI"), new GameObject("Pause"), new GameObject("GameOver"),
                       new GameObject("Requirement"), new GameObject("Congrats"), new GameObject("Loading") };
    }

    [Fact]
    public void LockedNextMissionShowsRequirementAndReachingTheTargetUnlocksIt()
    {
        // Loads Mission2 first, so the scripts built next run in that scene.
        Application.LoadLevel("Mission2");
        Host.Frame();
        GameObject[] panels = Panels();
        // Requirement and congrats start hidden, so showing them is detectable.
        panels[3].SetActive(false);
        panels[4].SetActive(false);
        new GameObject("MissionKills").AddComponent<MissionKills>().missionkills = Label("MissionKillsText");
        // With Mission3 locked and Mission2 current, the first frame opens the requirement box,
        // hides the UI and stops time. The info labels read current 2, next 3, target 10.
        PlayerPrefs.SetString(Utils.MISSION3_STATUS, "Locked");
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission2");
        var player = new GameObject("Player").AddComponent<PlayerHealth>();
        player.requirmentBox = panels[3];
        player.UIpanel = panels[0];
        var info = Gui("Information").gameObject.AddComponent<InformationBox>();
        info.current_mission = Label("Current");
        info.missiontext = Label("Next");
        info.killtext = Label("Target");
        var congrats = Gui("CongratsText").gameObject.AddComponent<congratsBox>();
        congrats.UnlockedMission = Label("Unlocked");
        var watch = new GameObject("Interaction").AddComponent<IntractionBox>();
        watch.requirmentBox = panels[3];
        watch.congrtsBox = panels[4];
        watch.UIPanel = panels[0];
        GameBtn cross = PanelButton(GameBtn.Btns.Cross, panels);
        Host.Frame();

        Assert.True(panels[3].activeSelf);
        Assert.False(panels[0].activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("2", info.current_mission.text);
        Assert.Equal("3", info.missiontext.text);
        Assert.Equal("10", info.killtext.text);
        Assert.Equal("3", congrats.UnlockedMission.text);

        cross.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(panels[3].activeSelf);
        // 9 kills is below the target of 10, so no congratulations show yet.
        PlayerPrefs.SetInt(Utils.MISSION2_KILL_COUNT, 9);
        Host.Frame();
        Assert.False(panels[4].activeSelf);

        // At 10 the target is met, so Mission3 is unlocked, congratulations show and time stops
        // again.
        PlayerPrefs.SetInt(Utils.MISSION2_KILL_COUNT, 10);
        Host.Frame();
        Assert.Equal("Unlocked", PlayerPrefs.GetString(Utils.MISSION3_STATUS));
        Assert.True(panels[4].activeSelf);
        Assert.False(panels[0].activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GameButtonsPauseResumeAndLoadScenes()
    {
        Application.LoadLevel("Mission2");
        Host.Frame();
        GameObject[] panels = Panels();
        panels[1].SetActive(false);
        GameBtn pause = PanelButton(GameBtn.Btns.Pause, panels);
        GameBtn resume = PanelButton(GameBtn.Btns.Resume, panels);
        Host.Frame();

        Tap(pause.GetComponent<GUITexture>());
        Assert.True(panels[1].activeSelf);
        Assert.False(panels[0].activeSelf);
        Assert.Equal(0, Time.timeScale);
        Tap(resume.GetComponent<GUITexture>());
        Assert.False(panels[1].activeSelf);
        Assert.True(panels[0].activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Time is stopped first, to show that Restart sets it back to 1.
        Time.timeScale = 0;
        PanelButton(GameBtn.Btns.Restart, panels).SendMessage("OnMouseUp");
        Assert.Equal("Mission2", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        // Next from Mission2 loads Mission3.
        PanelButton(GameBtn.Btns.Next, panels).SendMessage("OnMouseUp");
        Assert.Equal("Mission3", Application.loadedLevelName);
        Time.timeScale = 0;
        PanelButton(GameBtn.Btns.Mainmenu, panels).SendMessage("OnMouseUp");
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.False(panels[0].activeSelf);
        // The Loading window is placed at (0.5, 0.5, 15). The positions are compared in their
        // printed form.
        Assert.Equal(new Vector3(0.5f, 0.5f, 15).ToString(), panels[5].transform.position.ToString());
    }

    [Fact]
    public void ResetPutsThePlayerUprightAtTheResetPoint()
    {
        var player = new GameObject("Player");
        player.tag = "Player";
        // The player is tagged "Player", and ResetRotation is given only the point, not this
        // object.
        player.transform.position = new Vector3(3, 2, 1);
        player.transform.Rotate(80, 10, 30);
        var reset = Gui("Reset").gameObject.AddComponent<ResetRotation>();
        reset.point = new GameObject("ResetPoint");
        reset.point.transform.position = new Vector3(5, 0, 7);
        Host.Frame();

        Tap(reset.GetComponent<GUITexture>());
        Assert.Equal(Quaternion.identity.ToString(), player.transform.rotation.ToString());
        Assert.Equal(new Vector3(5, 0, 7).ToString(), player.transform.position.ToString());
    }

    [Fact]
    public void FireButtonShowsPressedWhileTouchedAndEscapeLeaves()
    {
        var fire = Gui("Fire").gameObject.AddComponent<Fire>();
        fire.normal_texture = new Texture2D();
        fire.selectr_texture = new Texture2D();
        Vector2 at = fire.GetComponent<GUITexture>().GetScreenRect().center;
        Host.SetTouches(Finger(TouchPhase.Began, at));
        Host.Frame();
        Assert.Same(fire.selectr_texture, fire.GetComponent<GUITexture>().texture);
        // The finger lifts far from the button, yet the normal texture still comes back.
        Host.SetTouches(Finger(TouchPhase.Ended, new Vector2(700, 400)));
        Host.Frame();
        Assert.Same(fire.normal_texture, fire.GetComponent<GUITexture>().texture);

        // Escape in a mission leads to SelectMission.
        Host.TapKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("SelectMission", Application.loadedLevelName);
    }

    [Fact]
    public void BarKeepsItsLayoutOnAnotherScreenAndIsNmbrPercentWide()
    {
        // All four inset values double here: 200→400, 48→96, 24→48. The width doubles to 800 and
        // then takes nmbr 50 percent, giving 400.
        Host.SetScreen(1600, 960);
        var bar = new GameObject("Bar").AddComponent<BarC>();
        bar.bar_center = Gui("BarTexture", 200, 48, 400, 24);
        bar.nmbr = 50;
        Host.Frame();
        Rect inset = bar.bar_center.pixelInset;
        Assert.Equal(400, inset.x, 3);
        Assert.Equal(96, inset.y, 3);
        Assert.Equal(400, inset.width, 3);
        Assert.Equal(48, inset.height, 3);
    }
}
