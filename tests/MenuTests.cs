using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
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
    public void J1_FirstLaunchWritesDefaultsOnceAndPlayLoadsSelectMission()
    {
        var play = MenuButton(mainmenu.Status.Play);
        Host.Frame();

        Assert.Equal(1, PlayerPrefs.GetInt(Utils.SET));
        Assert.Equal("Mission1", PlayerPrefs.GetString(Utils.CURRENT_MISSION));
        Assert.Equal("Panzer", PlayerPrefs.GetString(Utils.CurrentTANK));
        Assert.Equal("Locked", PlayerPrefs.GetString(Utils.MISSION2_STATUS));
        Assert.True(play.BG_music.isPlaying);

        // A later start keeps what was earned since.
        PlayerPrefs.SetInt(Utils.TOTAL_DOLLAR, 700);
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission3");
        play = MenuButton(mainmenu.Status.Play);
        Host.Frame();
        Assert.Equal(700, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal("Mission3", PlayerPrefs.GetString(Utils.CURRENT_MISSION));

        play.SendMessage("OnMouseUp");
        Assert.Equal("SelectMission", Application.loadedLevelName);
        Assert.Equal("Mission", PlayerPrefs.GetString(Utils.SELECTEDBTN));
    }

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
    public void J2_ReleaseOnSoundButtonFlipsSoundIconAndMusic()
    {
        PlayerPrefs.SetInt(Utils.Sound, 1); // as the first launch writes it
        var sound = SoundButton(out Texture2D on, out Texture2D off);
        Host.Frame();
        Assert.Same(on, sound.btns_gui.texture);
        Assert.True(sound.BG_music.isPlaying);

        Tap(sound.btns_gui);
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.Sound));
        Assert.Same(off, sound.btns_gui.texture);
        Assert.False(sound.BG_music.isPlaying);

        Tap(sound.btns_gui);
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.Sound));
        Assert.Same(on, sound.btns_gui.texture);
        Assert.True(sound.BG_music.isPlaying);
    }
}
