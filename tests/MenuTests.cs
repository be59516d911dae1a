/*
 * Tests the main-menu scripts: mainmenu, SoundSettings, SelectedBtn, the score labels and
 * SelectMission. Each test builds the objects a menu scene would hold and sets their fields before
 * the first Host.Frame, so that frame sees a complete setup. It then drives the scripts by a Tap,
 * by SendMessage("OnMouseUp") or by Host.TapKey. It checks PlayerPrefs,
 * Application.loadedLevelName, GUITexture textures and AudioSource state. The scripts and the test
 * share state only through PlayerPrefs under the Utils keys, so a test steers a script by writing
 * a pref between frames.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Gives the button its own GUITexture named after its status, so Tap can hit it. Each call
    /// also makes fresh click and music sources, so two buttons never share music unless the test
    /// assigns it.
    /// </summary>
    static mainmenu MenuButton(mainmenu.Status status)
    {
        var menu = Gui(status.ToString()).gameObject.AddComponent<mainmenu>();
        menu.btns = status;
        menu.audio_source = Audio("Click");
        menu.BG_music = Audio("Music");
        menu.Loading_window = new GameObject("Loading");
        menu.normal_texture = new Texture2D();
        menu.selectr_texture = new Texture2D();
        return menu;
    }

    [Fact]
    public void FirstLaunchWritesDefaultsOnceAndPlayLoadsSelectMission()
    {
        // After the constructor's Host.Reset no pref is saved, so this first frame sees a first
        // launch and writes the defaults checked below.
        var play = MenuButton(mainmenu.Status.Play);
        Host.Frame();

        // SET at 1 is the flag that the defaults have been written.
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.SET));
        Assert.Equal("Mission1", PlayerPrefs.GetString(Utils.CURRENT_MISSION));
        Assert.Equal("Panzer", PlayerPrefs.GetString(Utils.CurrentTANK));
        Assert.Equal("Locked", PlayerPrefs.GetString(Utils.MISSION2_STATUS));
        Assert.True(play.BG_music.isPlaying);

        // A later start keeps what was earned since.
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 700);
        // A second button's first frame must not overwrite these two prefs once SET is 1.
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission3");
        play = MenuButton(mainmenu.Status.Play);
        Host.Frame();
        Assert.Equal(700, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal("Mission3", PlayerPrefs.GetString(Utils.CURRENT_MISSION));

        // SendMessage calls the release handler directly, without a touch.
        play.SendMessage("OnMouseUp");
        Assert.Equal("SelectMission", Application.loadedLevelName);
        // "Mission" is the pref value that SelectedBtn uses to highlight the Mission tab (see
        // TabNamedInSelectedBtnShowsItsSelectedTexture).
        Assert.Equal("Mission", PlayerPrefs.GetString(Utils.SELECTEDBTN));
    }

    /// <summary>
    /// btns_texture[0] is the on icon and [1] the off icon. The out parameters hand both to the
    /// caller for Assert.Same. btns_gui is the same object's GUITexture, so a tap on it reaches the
    /// component.
    /// </summary>
    static SoundSettings SoundButton(out Texture2D on, out Texture2D off)
    {
        var gui = Gui("Sound");
        var sound = gui.gameObject.AddComponent<SoundSettings>();
        sound.btns_texture = new[] { on = new Texture2D(), off = new Texture2D() };
        sound.btns_gui = gui;
        sound.audio_source = Audio("Click");
        sound.BG_music = Audio("Music");
        return sound;
    }

    [Fact]
    public void ReleaseOnSoundButtonFlipsSoundIconAndMusic()
    {
        var sound = SoundButton(out Texture2D on, out Texture2D off);
        // With no Sound pref saved, the first frame shows the on icon and starts the music.
        Host.Frame();
        Assert.Same(on, sound.btns_gui.texture);
        Assert.True(sound.BG_music.isPlaying);

        // Each tap flips Sound between 1 and 0 and swaps the icon and the music together.
        Tap(sound.btns_gui);
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.Sound));
        Assert.Same(off, sound.btns_gui.texture);
        Assert.False(sound.BG_music.isPlaying);

        Tap(sound.btns_gui);
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.Sound));
        Assert.Same(on, sound.btns_gui.texture);
        Assert.True(sound.BG_music.isPlaying);
    }

    [Fact]
    public void TabNamedInSelectedBtnShowsItsSelectedTexture()
    {
        // The tab names "Tanks" and "Mission" are the values SELECTEDBTN can hold. The texture
        // arrays are indexed in the same order as Buttons.
        var tabs = new[] { new GameObject("Tanks"), new GameObject("Mission") };
        var highlight = tabs[0].AddComponent<SelectedBtn>();
        highlight.Buttons = tabs;
        highlight.selected_Texture = new Texture[] { new Texture2D(), new Texture2D() };
        highlight.normal_Texture = new Texture[] { new Texture2D(), new Texture2D() };
        // The GUITextures exist before the first frame, so that frame can paint them.
        foreach (GameObject tab in tabs)
            tab.AddComponent<GUITexture>();
        // With SELECTEDBTN unset, the Tanks tab (index 0) is the one shown as selected.
        Host.Frame();
        Assert.Same(highlight.selected_Texture[0], tabs[0].GetComponent<GUITexture>().texture);
        Assert.Same(highlight.normal_Texture[1], tabs[1].GetComponent<GUITexture>().texture);

        PlayerPrefs.SetString(Utils.SELECTEDBTN, "Mission");
        // Only the pref changed, so the repaint on this frame shows the highlight follows
        // SELECTEDBTN on every frame.
        Host.Frame();
        Assert.Same(highlight.normal_Texture[0], tabs[0].GetComponent<GUITexture>().texture);
        Assert.Same(highlight.selected_Texture[1], tabs[1].GetComponent<GUITexture>().texture);
    }

    [Fact]
    public void LabelsShowSavedTotalsAndFollowThem()
    {
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 300);
        PlayerPrefs.SetInt(Utils.BESTSCORE, 9);
        PlayerPrefs.SetInt(Utils.CURRENTKILLS, 4);
        PlayerPrefs.SetInt(Utils.KILL_COUNT, 12);
        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 6);
        PlayerPrefs.SetInt(Utils.MISSION3_KILL_COUNT, 2);
        // The level loads before the labels exist. The next frame then records Mission3 as
        // CURRENT_MISSION, which is checked below.
        Application.LoadLevel("Mission3");
        Host.Frame();
        var money = new GameObject("Money").AddComponent<UsersCueerncy>();
        money.dollars = Label("MoneyText");
        var best = new GameObject("Best").AddComponent<BestScore>();
        best.BestKills = Label("BestText");
        var current = new GameObject("Current").AddComponent<CurrentKills>();
        current.Current_Kills = Label("CurrentText");
        var total = new GameObject("Total").AddComponent<Kill_Count>();
        total.kill_count = Label("TotalText");
        var score = new GameObject("Score").AddComponent<PlayerScore>();
        score.Kills = Label("ScoreText");
        var mission = new GameObject("MissionKills").AddComponent<MissionKills>();
        mission.missionkills = Label("MissionText");
        Host.Frame();

        // Money, best, current and score are printed with a leading space, while the two kill
        // counts are not. The score reads 0 here, not the saved 6.
        Assert.Equal(" 300", money.dollars.text);
        Assert.Equal(" 9", best.BestKills.text);
        Assert.Equal(" 4", current.Current_Kills.text);
        Assert.Equal("12", total.kill_count.text);
        Assert.Equal(" 0", score.Kills.text);
        Assert.Equal("2", mission.missionkills.text);
        Assert.Equal("Mission3", PlayerPrefs.GetString(Utils.CURRENT_MISSION));

        // BestScore and CurrentKills are not rechecked. The other four must show these new values
        // on the next frame.
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 350);
        PlayerPrefs.SetInt(Utils.KILL_COUNT, 13);
        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 1);
        PlayerPrefs.SetInt(Utils.MISSION3_KILL_COUNT, 3);
        Host.Frame();
        Assert.Equal(" 350", money.dollars.text);
        Assert.Equal("13", total.kill_count.text);
        Assert.Equal(" 1", score.Kills.text);
        Assert.Equal("3", mission.missionkills.text);
    }

    /// <summary>The five mission buttons of SelectMission, named as the scenes they load.</summary>
    static SelectMission[] MissionButtons()
    {
        // Five parallel arrays indexed by mission. Every button gets the same arrays, so any of
        // them can set the state of all five.
        var missions = new GameObject[5];
        var windows = new GameObject[5];
        var locks = new GameObject[5];
        var normal = new Texture[5];
        var selected = new Texture[5];
        for (int i = 0; i < 5; i++)
        {
            // Buttons sit 100 px apart with the default width of 100, so a tap at one centre hits
            // only that button.
            missions[i] = Gui("Mission" + (i + 1), 100 * i, 0).gameObject;
            windows[i] = new GameObject("Requirement" + (i + 1));
            // Windows start hidden, so an open one is seen as activeSelf.
            windows[i].SetActive(false);
            locks[i] = new GameObject("Lock" + (i + 1));
            normal[i] = new Texture2D();
            selected[i] = new Texture2D();
        }
        var buttons = new SelectMission[5];
        for (int i = 0; i < 5; i++)
        {
            buttons[i] = missions[i].AddComponent<SelectMission>();
            // Index i cast to Missionnum makes button i stand for scene Mission(i+1).
            buttons[i].btns = (SelectMission.Missionnum)i;
            buttons[i].Missions = missions;
            buttons[i].requirement_window = windows;
            buttons[i].Missionlock = locks;
            buttons[i].normal_texture = normal;
            buttons[i].selected_texture = selected;
            buttons[i].Loading_window = new GameObject("Loading");
            buttons[i].btn_sound = Audio("Click");
            buttons[i].BG_music = Audio("Music");
        }
        return buttons;
    }

    [Fact]
    public void MissionsUnlockByKillsAndOnlyUnlockedOnesLoad()
    {
        // Mission2 is current, so button 1 is highlighted. Five kills in Mission1 leave Mission2
        // unlocked and Mission3 locked.
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission2");
        PlayerPrefs.SetInt(Utils.MISSION1_KILL_COUNT, 5);
        SelectMission[] buttons = MissionButtons();
        SelectMission first = buttons[0];
        Host.Frame();
        Assert.Same(first.selected_texture[1], first.Missions[1].GetComponent<GUITexture>().texture);
        Assert.Same(first.normal_texture[0], first.Missions[0].GetComponent<GUITexture>().texture);
        Assert.False(first.Missionlock[1].activeSelf);
        Assert.True(first.Missionlock[2].activeSelf);

        // Mission3 needs 10 kills in Mission2: its window opens and nothing loads.
        Tap(first.Missions[2].GetComponent<GUITexture>());
        Assert.True(first.requirement_window[2].activeSelf);
        // No level has loaded since the reset, so the name is still empty.
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal("Mission2", PlayerPrefs.GetString(Utils.CURRENT_MISSION));

        Tap(first.Missions[1].GetComponent<GUITexture>());
        Assert.Equal("Mission2", Application.loadedLevelName);
    }

    [Fact]
    public void EachMenuButtonGoesToItsSceneOrLinkAndSoundOffSilencesMusic()
    {
        // SET at 1 skips the first-launch defaults, so the saved Sound of 0 stays.
        PlayerPrefs.SetInt(Utils.SET, 1);
        PlayerPrefs.SetInt(Utils.Sound, 0);
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission4");
        var tanks = MenuButton(mainmenu.Status.Tanks);
        var rate = MenuButton(mainmenu.Status.Rate);
        tanks.BG_music.Play();
        // Music started by hand is stopped on the first frame because Sound is 0.
        Host.Frame();
        Assert.False(tanks.BG_music.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.Sound));

        Tap(tanks.GetComponent<GUITexture>());
        Assert.Equal("GARAGE", Application.loadedLevelName);
        Assert.Equal("Tanks", PlayerPrefs.GetString(Utils.SELECTEDBTN));

        rate.SendMessage("OnMouseUp");
        // Host.openedURL holds the last link opened. Only its store path is checked.
        Assert.Contains("details?id=", Host.openedURL);
        MenuButton(mainmenu.Status.More).SendMessage("OnMouseUp");
        Assert.Contains("developer?id=", Host.openedURL);
        MenuButton(mainmenu.Status.Battle).SendMessage("OnMouseUp");
        // Battle loads whatever CURRENT_MISSION names.
        Assert.Equal("Mission4", Application.loadedLevelName);
        MenuButton(mainmenu.Status.Back).SendMessage("OnMouseUp");
        Assert.Equal("Home", Application.loadedLevelName);
        MenuButton(mainmenu.Status.selectMission).SendMessage("OnMouseUp");
        Assert.Equal("SelectMission", Application.loadedLevelName);
        Assert.Equal("Mission", PlayerPrefs.GetString(Utils.SELECTEDBTN));
    }

    [Fact]
    public void SavedSoundOffStartsSilentStaysSoThroughMenuClicksAndEscapeQuits()
    {
        PlayerPrefs.SetInt(Utils.SET, 1);
        PlayerPrefs.SetInt(Utils.Sound, 0);
        var sound = SoundButton(out Texture2D on, out Texture2D off);
        Host.Frame();
        Assert.Same(off, sound.btns_gui.texture);
        Assert.False(sound.BG_music.isPlaying);

        // A click on Rate keeps the music silent; sound turned back on is heard.
        var rate = MenuButton(mainmenu.Status.Rate);
        // The Rate button shares the sound button's music, so its click can be checked against the
        // saved sound-off.
        rate.BG_music = sound.BG_music;
        Host.Frame();
        rate.SendMessage("OnMouseUp");
        Assert.False(sound.BG_music.isPlaying);
        Tap(sound.btns_gui);
        Assert.True(sound.BG_music.isPlaying);
        // Turning sound on both plays and unmutes, so any mute set while silent is cleared.
        Assert.False(sound.BG_music.mute);

        // TapKey presses Escape. The following frame is where the menu reacts and asks to quit.
        Host.TapKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quitRequested);
    }

    [Fact]
    public void FirstMissionAlwaysLoadsWithoutRequirementWindowAndEscapeGoesHome()
    {
        // With no prefs, Mission1 is current, highlighted and unlocked.
        SelectMission[] buttons = MissionButtons();
        Host.Frame();
        Assert.Same(buttons[0].selected_texture[0], buttons[0].Missions[0].GetComponent<GUITexture>().texture);
        Assert.False(buttons[0].Missionlock[0].activeSelf);

        buttons[0].SendMessage("OnMouseUp");
        Assert.DoesNotContain(buttons[0].requirement_window, window => window.activeSelf);
        Assert.Equal("Mission1", Application.loadedLevelName);

        // Reset clears the scene, so the buttons are built again before Escape is tested in
        // SelectMission.
        Host.Reset();
        MissionButtons();
        Host.TapKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Home", Application.loadedLevelName);
    }
}
