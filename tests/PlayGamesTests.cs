using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Google Play Games through the Main screen (GameMainUI) and the cloud save: sign-in or refusal, cloud slot 1 across
// devices (data folders sharing one cloud folder), the leaderboard and achievements.
public class PlayGamesTests
{
    static UserDataManager U => UserDataManager.Instance;
    static PRISAVEXGooglePlayGamesManager Gpg => PRISAVEXGooglePlayGamesManager.Instance;
    static bool Active(string _name) => EngineLoop.AllObjects.First(o => o.name == _name).activeInHierarchy;
    static string NewCloud() => Path.Combine(Path.GetTempPath(), "gamecloud-" + Guid.NewGuid().ToString("N"));
    static string SlotFile(string _cloud) => Path.Combine(_cloud, "player1", "slot1.bin");
    static UserDataManager.UserDataStruct Slot(string _cloud) => U.ConvertToUserDataStruct(File.ReadAllBytes(SlotFile(_cloud)));

    static void SignedIn(bool _yes)
    {
        Assert.Equal(_yes, Active("LeaderBoardButton") && Active("AchievementButton"));
        Assert.Equal(!_yes, Active("SignInButton"));
        Assert.True(Active("PlayButton"));
    }

    // A device (data folder _dir, or a new one) started up to the Main screen; returns what it printed.
    static string StartMain(ref string _dir, string _cloud, bool _refuse = false)
    {
        _dir = TestKit.Start(_dir, _cloud);
        PlayGamesPlatform.RefuseSignIn = _refuse;
        return TestKit.Run("frames 40");
    }

    [Fact]
    public void SignInShowsSignedInLayoutMergesCloudSlotAndStampsUserId()
    {
        string cloud = NewCloud(), a = null;
        StartMain(ref a, cloud);
        U.MaxScore = 42;
        U.SaveUserData();

        TestKit.Start(null, cloud);
        U.GamePlayCount = 3;
        string log = TestKit.Run("frames 40");
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Contains("signed in as player1", log);
        SignedIn(true);
        Assert.Equal(new[] { 42, 3 }, new[] { U.MaxScore, U.GamePlayCount });
        Assert.Equal("player1", U.UserID);
        Assert.Equal(0, U.CheckGooglePlayLogin);
    }

    [Fact]
    public void RefusedSignInShowsSignInLayoutAndIsNotAskedAgainUntilTheButton()
    {
        string dir = null;
        Assert.Contains("sign-in refused", StartMain(ref dir, null, true));
        SignedIn(false);
        Assert.Equal(1, U.CheckGooglePlayLogin);

        string log = StartMain(ref dir, null);
        Assert.DoesNotMatch("signed in|refused", log);
        SignedIn(false);
        Assert.Equal(1, U.CheckGooglePlayLogin);

        Assert.Contains("signed in as player1", TestKit.Run("click SignInButton"));
        SignedIn(true);
        Assert.Equal(0, U.CheckGooglePlayLogin);
        Assert.Equal("player1", U.UserID);
    }

    [Fact]
    public void SaveReachesCloudLaterLoadMergesAndConflictKeepsBothSides()
    {
        string cloud = NewCloud(), a = null, b = null;
        StartMain(ref a, cloud);
        Assert.Equal("player1", U.UserID);
        U.MaxScore = 5;
        U.SaveUserData();
        Assert.Equal(5, Slot(cloud).MaxScore);

        StartMain(ref b, cloud);
        Assert.Equal(5, U.MaxScore);
        U.TotalScore = 20;
        U.SaveUserData();

        // Device A plays on without having loaded B's save: its next save meets a changed slot.
        TestKit.Start(a, cloud);
        Gpg.Init(true);
        Gpg.SignIn();
        U.MaxScore = 30;
        Assert.Contains("STATE CONFLICT CALLED: 1", TestKit.Capture(U.SaveUserData));
        Assert.Equal(new[] { 30, 20 }, new[] { Slot(cloud).MaxScore, Slot(cloud).TotalScore });
        Assert.Equal(20, U.TotalScore);
    }

    [Fact]
    public void UnlockedMissionsAchievementShowsAndUnlocksTheMissionOnANewDevice()
    {
        string cloud = NewCloud(), a = null, b = null;
        StartMain(ref a, cloud);
        GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_GAMEPLAY, 1);
        string shown = TestKit.Run("click AchievementButton");
        Assert.Contains("achievement_run1games: unlocked", shown);
        Assert.Contains("achievement_run30games: locked, 1 steps", shown);

        // Only the achievement carries the mission over (no cloud slot).
        File.Delete(SlotFile(cloud));
        StartMain(ref b, cloud);
        Assert.True(U.GetMissionUserInfo(25).Unlocked);
        Assert.False(U.GetMissionUserInfo(3).Unlocked);
        Assert.True(U.GetCharacterInfo(19).Unlocked);
    }

    // Back on Main while signed in: the signed-in layout without asking again, and the old screen no longer hears events.
    [Fact]
    public void ReturningToMainKeepsSignInAndOneListener()
    {
        string dir = null;
        StartMain(ref dir, null);
        string log = TestKit.Run("load Play", "frames 2", "load Main", "frames 2");
        Assert.DoesNotContain("signed in", log);
        SignedIn(true);
        Assert.Single(Regex.Matches(TestKit.Capture(Gpg.SignIn), "main Sign in delegate: True"));
    }
}
