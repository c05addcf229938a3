/*
 * Drives the menu scenes through TestKit's script commands (frames, click, key, load, userdata)
 * and checks the scene objects, sprites, saved user data and printed output that result. Each test
 * starts a fresh game with TestKit.Start, most of them through StartMain, which also runs 40
 * frames to reach Main. Passing a data folder from an earlier start back in replays a restart on
 * the same saved data. The helpers look objects up by name in EngineLoop.AllObjects, and output
 * checks search the text that TestKit.Run returns for the commands it ran.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu through the host: Splash, Main (sound, character screen, equip, lock alert,
// how-to, escape chain, play, fly-by preview) and the Update scene.
public class MenuTests
{
    /// <summary>
    /// First throws when no object has the name, so a misspelt name fails the test at the lookup;
    /// with duplicate names the first in AllObjects wins.
    /// </summary>
    static GameObject Obj(string _name) => EngineLoop.AllObjects.First(o => o.name == _name);
    static string Sprite(string _name) => Obj(_name).GetComponent<UISprite>().spriteName;
    static bool Active(string _name) => Obj(_name).activeInHierarchy;
    /// <summary>
    /// Reads the sprite of the button's character image, while Sprite on the same slot name reads
    /// the slot background.
    /// </summary>
    static string Icon(string _button) => Obj(_button).GetComponent<GameCharacterButton>().m_CharacterSprite.spriteName;
    // The user data file as the game reads it back.
    static UserDataManager.UserDataStruct Saved(string _dir) =>
        UserDataManager.Instance.ConvertToUserDataStruct(System.IO.File.ReadAllBytes(System.IO.Path.Combine(_dir, "userdata.data")));

    /// <summary>
    /// The 40 frames cover the Splash scene, which StartWavesLogoThenLoadsMainInKorean shows is
    /// still loaded after 5 frames and replaced by Main by frame 40.
    /// </summary>
    static string StartMain(string _dir = null)
    {
        string dir = TestKit.Start(_dir);
        TestKit.Run("frames 40");
        return dir;
    }

    // Mission 4 (50 games) unlocks character 13 (SNOWMAN, Christmas page slot 2); set after Main started,
    // so only the character button's own check can unlock it.
    static void UnlockMission4()
    {
        MissionUserInfo m = UserDataManager.Instance.GetMissionUserInfo(4);
        m.Unlocked = true;
        UserDataManager.Instance.SetMissionInfo(m);
    }

    [Fact]
    public void StartWavesLogoThenLoadsMainInKorean()
    {
        // LANG is process-wide and Application.systemLanguage reads it, so the finally block
        // restores it for the tests that follow.
        string old = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        try
        {
            TestKit.Start();
            TestKit.Run("frames 2");
            // Positions taken at frame 2 and compared at frame 5 show the splash animating: the
            // logo moves vertically and the wave moves left.
            Vector3 logo = Obj("Logo").transform.localPosition, wave = Obj("Wave0").transform.localPosition;
            TestKit.Run("frames 3");
            Assert.NotEqual(logo.y, Obj("Logo").transform.localPosition.y);
            Assert.True(Obj("Wave0").transform.localPosition.x < wave.x);
            Assert.Equal("Splash", Application.loadedLevelName);
            TestKit.Run("frames 35");
            Assert.Equal("Main", Application.loadedLevelName);
            Assert.Equal("Korean", Localization.language);
            Assert.True(Active("GameMainUI"));
        }
        finally { Environment.SetEnvironmentVariable("LANG", old); }
    }

    [Fact]
    public void SoundToggleFlipsSpriteSavedFlagAndClickSound()
    {
        string dir = StartMain();
        Assert.Equal("ui_sound_on", Sprite("SoundButton"));
        TestKit.Run("click SoundButton");
        Assert.Equal("ui_sound_off", Sprite("SoundButton"));
        Assert.True(AudioManager.Instance.GetComponent<AudioSource>().mute);
        Assert.False(Saved(dir).SoundFlag);
        // With sound off, opening and closing the character screen must print no click sound line.
        Assert.DoesNotContain("Audio: play Click", TestKit.Run("click CharacterButton", "click CharBackButton"));

        // Still off after a restart on the same data folder.
        StartMain(dir);
        Assert.Equal("ui_sound_off", Sprite("SoundButton"));
        Assert.False(UserDataManager.Instance.SoundFlag);
        Assert.True(AudioManager.Instance.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void CharacterScreenShowsSlotsByMissionAndPages()
    {
        StartMain();
        UnlockMission4();
        // Character 27 is taken out of the balance data before the screen opens; of the slots
        // checked below, Animal9 is the one expected to show the empty character_none icon.
        GameBalanceDataManager.Instance.m_CharacterList.RemoveAll(c => c.Index == 27);
        // CharacterPivot, which holds the main screen's character, is expected hidden while the
        // character screen is open.
        TestKit.Run("click CharacterButton", "frames 1");
        Assert.False(Active("CharacterPivot"));
        Assert.Equal("character_1", Icon("Supply1"));
        Assert.Equal("ui_slot_bg", Sprite("Supply1"));
        Assert.Equal("character_13", Icon("Christmas2"));
        Assert.Equal("ui_slot_bg", Sprite("Christmas2"));
        // Besides the slot showing as unlocked, the character list itself must now hold character
        // 13 as unlocked.
        Assert.Contains(13, UserDataManager.Instance.m_CharacterInfoList.Where(c => c.Unlocked).Select(c => c.Index));
        // A locked slot that has a character shows character_lock_ plus its index on the locked
        // background; Christmas1 holds character 11.
        Assert.Equal("character_lock_11", Icon("Christmas1"));
        Assert.Equal("ui_slot_bg_lock", Sprite("Christmas1"));
        Assert.Equal("character_none", Icon("Animal9"));
        Assert.Equal("ui_slot_bg_lock", Sprite("Animal9"));

        // The current page's tab shows ui_tap_them plus the page number and the others
        // ui_dot_grey; the left arrow is hidden on the first page and the right arrow on the last.
        Assert.Equal("ui_tap_them1", Sprite("SupplyTab"));
        Assert.False(Active("CharLeftArrow"));
        // Six frames after each page change are run before the tabs and arrows are read.
        TestKit.Run("click CharRightArrow", "frames 6");
        Assert.Equal("ui_tap_them2", Sprite("ChristmasTab"));
        Assert.Equal("ui_dot_grey", Sprite("SupplyTab"));
        Assert.True(Active("CharLeftArrow") && Active("CharRightArrow"));
        TestKit.Run("click AnimalTab", "frames 6");
        Assert.Equal("ui_tap_them3", Sprite("AnimalTab"));
        Assert.False(Active("CharRightArrow"));
        TestKit.Run("click CharBackButton");
        Assert.True(Active("GameMainUI") && Active("CharacterPivot"));
        Assert.False(Active("GameCharacterUI"));
    }

    [Fact]
    public void UnlockedCharacterEquipsLockedOneShowsMission()
    {
        string dir = StartMain();
        UnlockMission4();
        // Choosing Christmas2 (character 13) closes the character screen, plays theme 2 music,
        // takes theme 2's background colour on the camera and puts a Character13 clone under
        // CharacterPivot in place of Character1.
        string output = TestKit.Run("click CharacterButton", "click Christmas2", "frames 1");
        Assert.True(Active("GameMainUI"));
        Assert.False(Active("GameCharacterUI"));
        Assert.Contains("Audio: play Theme2", output);
        Assert.Equal(GameBalanceDataManager.Instance.GetThemeInfo(2).BackgroundColor, Camera.main.backgroundColor);
        Assert.Equal("CharacterPivot", Obj("Character13(Clone)").transform.parent.name);
        Assert.DoesNotContain(EngineLoop.AllObjects, o => o.name == "Character1(Clone)");

        TestKit.Run("click CharacterButton", "click Christmas1");
        // Christmas1 is locked, so clicking it opens the lock alert quoting mission 26's
        // description.
        string mission = GameBalanceDataManager.Instance.GetMissionInfo(26).MissionDescription;
        Assert.Equal("CLEAR MISSION\n\n\"" + mission + "\"", Obj("LockAlertLabel").GetComponent<UILabel>().text);
        TestKit.Run("click LockCloseButton");
        Assert.False(Active("CharacterLockAlertWindow"));
        // Escape closes only the lock alert, leaving the character screen open beneath it.
        TestKit.Run("click Christmas1", "key escape", "frames 1");
        Assert.False(Active("CharacterLockAlertWindow"));
        Assert.True(Active("GameCharacterUI"));

        StartMain(dir);
        // After a restart on the same folder, the userdata command output must still show
        // character 13 equipped.
        Assert.Contains("\"EquippedCharacter\":13", TestKit.Run("userdata"));
        Assert.NotNull(Obj("Character13(Clone)"));
    }

    [Fact]
    public void HowToPagesMoveDotsAndArrows()
    {
        StartMain();
        TestKit.Run("click HowToPlayButton", "frames 1");
        // The how-to screen has three pages marked by Dot1 to Dot3, pink for the current one; Tip3
        // is expected to jump straight to the third page.
        Assert.Equal("ui_dot_pink", Sprite("Dot1"));
        Assert.False(Active("HowToLeftArrow"));
        TestKit.Run("click HowToRightArrow", "frames 6");
        Assert.Equal(new[] { "ui_dot_grey", "ui_dot_pink", "ui_dot_grey" }, new[] { Sprite("Dot1"), Sprite("Dot2"), Sprite("Dot3") });
        Assert.True(Active("HowToLeftArrow") && Active("HowToRightArrow"));
        TestKit.Run("click Tip3", "frames 6");
        Assert.Equal("ui_dot_pink", Sprite("Dot3"));
        Assert.False(Active("HowToRightArrow"));
        TestKit.Run("click HowToCloseButton");
        Assert.False(Active("HowToUIManager"));
        Assert.True(Active("GameMainUI"));
    }

    [Fact]
    public void EscapeClosesScreensThenExitPopupNoAndOk()
    {
        StartMain();
        // Escape works as a chain: it first closes an open screen, opens the exit popup only from
        // the bare main screen, and closes the popup again; only ExitOkButton quits.
        TestKit.Run("click CharacterButton", "key escape", "frames 1");
        Assert.True(Active("GameMainUI"));
        Assert.False(Active("GameCharacterUI"));
        TestKit.Run("click HowToPlayButton", "key escape", "frames 1");
        Assert.True(Active("GameMainUI"));
        Assert.False(Active("HowToUIManager") || Active("ExitPopUpView"));
        TestKit.Run("key escape", "frames 1");
        Assert.True(Active("ExitPopUpView"));
        TestKit.Run("click ExitNoButton");
        Assert.False(Active("ExitPopUpView"));
        // The first escape opens the popup and the second closes it, so nothing has quit yet.
        TestKit.Run("key escape", "frames 1", "key escape", "frames 1");
        Assert.False(Active("ExitPopUpView"));
        Assert.False(Application.IsQuitting);
        Assert.Contains("Application.Quit", TestKit.Run("key escape", "frames 1", "click ExitOkButton"));
        Assert.True(Application.IsQuitting);
    }

    [Fact]
    public void PlayButtonHidesBannerAndLoadsPlay()
    {
        StartMain();
        // One frame after Play is pressed, the banner-hidden line has been printed, Play is loaded
        // and no GameMainUI object is left.
        Assert.Contains("AdMob: banner hidden", TestKit.Run("click PlayButton", "frames 1"));
        Assert.Equal("Play", Application.loadedLevelName);
        Assert.Null(GameObject.Find("GameMainUI"));
    }

    [Fact]
    public void UpdateSceneOkOpensStorePage()
    {
        TestKit.Start();
        // The Update scene is loaded directly; its OK button must call Application.OpenURL, seen
        // through the printed OpenURL line.
        Assert.Contains("OpenURL: ", TestKit.Run("load Update", "click OkButton"));
    }

    [Fact]
    public void PreviewFliesAcrossAndRestartsWithTrailAndParticlesReset()
    {
        StartMain();
        Transform pivot = Obj("CharacterPivot").transform;
        GameObject ch = Obj("Character1(Clone)");
        ParticleSystem ps = ch.GetComponentInChildren<ParticleSystem>();
        // half is the visible half-width in world units; with size 5 and the 854 by 480 screen it
        // is 5 × 854 / 480 ≈ 8.9, so the preview starts left of about -8.9.
        float half = Camera.main.orthographicSize * Camera.main.aspect, maxX = float.MinValue;
        Assert.True(pivot.localPosition.x < -half);
        // The loop stops on the first frame the character's particle system is no longer playing,
        // which marks the end of a pass; 2000 frames bound it if that never happens.
        for (int i = 0; i < 2000 && ps.isPlaying; i++)
        {
            TestKit.Run("frames 1");
            maxX = Math.Max(maxX, pivot.localPosition.x);
        }
        // Over a pass the pivot must pass three half-widths, about 26.7 with half ≈ 8.9, and at
        // the end of the pass the trail has no points and a time of 0.
        Assert.True(maxX > half * 3);
        Assert.Equal(0, ch.GetComponentInChildren<SplineTrailRenderer>().PointCount);
        Assert.Equal(0f, ch.GetComponentInChildren<TrailRenderer>().time);
        TestKit.Run("frames 1");
        // One frame later the preview has restarted far left, beyond -1.9 half-widths (about
        // -16.9), with particles playing again, trail time 0.5 and a single spline point.
        Assert.True(pivot.localPosition.x < -half * 1.9f);
        Assert.True(ps.isPlaying);
        Assert.Equal(0.5f, ch.GetComponentInChildren<TrailRenderer>().time);
        Assert.Equal(1, ch.GetComponentInChildren<SplineTrailRenderer>().PointCount);
    }

    // The character tabs follow the page nearest to where the content is (a drag that stops short of half
    // a page stays on the page it left).
    [Fact]
    public void CharacterTabsFollowNearestPage()
    {
        StartMain();
        TestKit.Run("click CharacterButton", "frames 1");
        Transform content = Obj("CharacterScrollViewContent").transform;
        // Each pair sets the content position and names the tab expected to be current one frame
        // later; -3000 and 300 lie beyond the last and first pages.
        foreach (var (x, tab) in new[] { (-400f, "SupplyTab"), (-500f, "ChristmasTab"), (-1300f, "AnimalTab"), (-1200f, "ChristmasTab"), (-3000f, "AnimalTab"), (300f, "SupplyTab") })
        {
            content.localPosition = new Vector3(x, 0f, 0f);
            TestKit.Run("frames 1");
            // Only the current tab's sprite starts with ui_tap_them; the others show ui_dot_grey.
            Assert.StartsWith("ui_tap_them", Sprite(tab));
        }
    }
}
