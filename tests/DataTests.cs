using System.Collections.Generic;
using System.IO;
using Xunit;

// The save file, missions, jewels, server time and the merge rules, through the game's own classes.
public class DataTests
{
    static UserDataManager U { get { return UserDataManager.Instance; } }
    static MissionUserInfo M(int _index) { return U.GetMissionUserInfo(_index); }
    static GameCharacterUserInfo C(int _index) { return U.GetCharacterInfo(_index); }
    static void Mission(int _type, float _count) { GameMissionDataManager.Instance.SetMissionData(_type, _count); }

    static MissionUserInfo NewM(int _index, float _count, bool _unlocked)
    {
        MissionUserInfo m = new MissionUserInfo();
        m.Index = _index; m.CurCount = _count; m.Unlocked = _unlocked;
        return m;
    }

    static GameCharacterUserInfo NewC(int _index, bool _unlocked)
    {
        GameCharacterUserInfo c = new GameCharacterUserInfo();
        c.Index = _index; c.Unlocked = _unlocked;
        return c;
    }

    [Fact]
    public void SavedDataComesBackAfterRestart()
    {
        string dir = TestKit.Start();
        U.GamePlayCount = 30; U.TotalScore = 300; U.MaxScore = 35; U.SetGainJewel(12);
        Mission(Constant.T100_MISSION_TYPE_GAMEPLAY, 30);
        Mission(Constant.T100_MISSION_TYPE_MAXSCORE, 35);
        Mission(Constant.T100_MISSION_TYPE_LARGEPILL, 7);
        // Run before saving so that the characters unlocked by the missions above are stored
        // unlocked.
        GameMissionDataManager.Instance.UpdateCharacterLockState();
        U.EquipCharacter(20);
        U.SaveUserData();
        Assert.True(File.Exists(Path.Combine(dir, "userdata.data")));

        // Restarts on the same folder, so every value checked below has to come back from the
        // saved file.
        TestKit.Start(dir);
        Assert.Equal(new[] { 30, 300, 35, 12 }, new[] { U.GamePlayCount, U.TotalScore, U.MaxScore, U.GetGameJewel() });
        Assert.True(M(3).Unlocked);
        Assert.False(M(4).Unlocked);
        // Mission 4 also counts games played, so it holds 30 of its 50 and stays locked.
        Assert.Equal(30f, M(4).CurCount);
        // Mission 20 counts large pills: the 7 reported above.
        Assert.Equal(7f, M(20).CurCount);
        Assert.True(C(20).Unlocked && C(21).Unlocked);   // PANDA (mission 3), SNAKE (mission 12)
        Assert.Equal(20, U.GetEquipCharacterInfo().Index);
    }

    static void AssertDefaults()
    {
        Assert.Equal(new[] { 0, 0, 0 }, new[] { U.GamePlayCount, U.MaxScore, U.TotalScore });
        Assert.True(U.SoundFlag);
        Assert.Empty(U.m_MissionUserInfoList);
        GameCharacterUserInfo only = Assert.Single(U.m_CharacterInfoList);
        Assert.True(only.Index == 1 && only.Unlocked && only.Equip);
    }

    [Fact]
    public void MissingOrDamagedFileLeavesDefaults()
    {
        string dir = TestKit.Start();
        string file = Path.Combine(dir, "userdata.data");
        AssertDefaults();
        U.MaxScore = 9;
        U.SaveUserData();
        byte[] good = File.ReadAllBytes(file);
        int cut = good.Length / 16 * 8;   // a whole number of Base64 quads: decodes to cut-off JSON
        // Three ways the file can be bad: bytes that are not Base64, Base64 that decodes to
        // cut-off JSON, and an empty file.
        List<byte[]> damaged = new List<byte[]> {
            new byte[] { 0xFF, 0x00, 0x7B, 0x22, 0x41, 0x3A, 0x00 },   // not Base64
            good[..cut],
            new byte[0] };
        foreach (byte[] bad in damaged)
        {
            File.WriteAllBytes(file, bad);
            TestKit.Start(dir);
            AssertDefaults();
            // After any bad file the game still reaches Main, and missions count from zero: one
            // game gives exactly 1.
            TestKit.Run("frames 40");
            Mission(Constant.T100_MISSION_TYPE_GAMEPLAY, 1);
            Assert.Equal(1f, M(3).CurCount);
        }
        File.Delete(file);
        Directory.CreateDirectory(file);   // can be neither read nor written
        TestKit.Start(dir);
        AssertDefaults();
        // Saving into a path that is a directory must not throw.
        U.SaveUserData();
    }

    [Fact]
    public void MissionsUnlockAtTheirGoals()
    {
        TestKit.Start();
        // Thirty single games reach mission 3's goal but not mission 4's.
        for (int i = 0; i < 30; i++) Mission(Constant.T100_MISSION_TYPE_GAMEPLAY, 1);
        Assert.True(M(3).Unlocked);
        Assert.False(M(4).Unlocked);

        // A best score of 35 reaches missions 11 and 12; mission 13 keeps 35 as its count and
        // stays locked.
        Mission(Constant.T100_MISSION_TYPE_MAXSCORE, 35);
        Mission(Constant.T100_MISSION_TYPE_MAXSCORE, 5);   // a lower score never lowers the best
        Assert.True(M(11).Unlocked && M(12).Unlocked);
        Assert.False(M(13).Unlocked);
        Assert.Equal(35f, M(13).CurCount);

        // One event each is enough for the two holiday missions.
        Mission(Constant.T100_MISSION_TYPE_XMAS, 1);
        Mission(Constant.T100_MISSION_TYPE_XMASEVE, 1);
        Assert.True(M(1).Unlocked && M(2).Unlocked);
    }

    [Fact]
    public void Mission17UnlocksPencilAndNothingIsLockedAgain()
    {
        TestKit.Start();
        Mission(Constant.T100_MISSION_TYPE_MAXSCORE, 200);
        U.SetCharacterUserInfo(NewC(26, true));   // bought before its mission 18
        // Reaching mission 17 alone does not unlock character 5; the lock-state update does.
        Assert.False(C(5).Unlocked);
        GameMissionDataManager.Instance.UpdateCharacterLockState();
        Assert.True(C(5).Unlocked);
        // A bought character stays unlocked although its mission is not done.
        Assert.True(C(26).Unlocked);
        Assert.False(C(13).Unlocked);   // SNOWMAN, mission 4
    }

    [Fact]
    public void JewelsGainPurchaseSpend()
    {
        TestKit.Start();
        // 5 gained plus 10 bought gives 15; spending 12 returns 1 and leaves 3.
        U.SetGainJewel(5);
        U.SetPurchaseJewel(10);
        Assert.Equal(15, U.GetGameJewel());
        Assert.Equal(1, U.SetSpendJewel(12));
        // Spending 4 of 3 returns 0 and takes nothing; spending exactly 3 succeeds and leaves 0.
        Assert.Equal(0, U.SetSpendJewel(4));
        Assert.Equal(3, U.GetGameJewel());
        Assert.Equal(1, U.SetSpendJewel(3));
        Assert.Equal(0, U.GetGameJewel());
    }

    [Fact]
    public void ServerTimeMovesSyncTimeByTheGap()
    {
        TestKit.Start();
        // Server time is set 1000 ahead of local; the range allows a second or two to pass between
        // the calls.
        int local = U.GetSyncServerTime();
        U.SetServerTime("{\"ServerTime\":\"" + (local + 1000) + "\"}");
        Assert.InRange(U.GetSyncServerTime() - local, 999, 1002);
        // A null or empty reply is ignored: the gap stays 1000.
        U.SetServerTime(null);
        U.SetServerTime("");
        Assert.InRange(U.GetSyncServerTime() - local, 999, 1002);
    }

    [Fact]
    public void MergeKeepsBestScoresUnlocksAndOneSidedEntries()
    {
        TestKit.Start();
        UserDataManager.UserDataStruct a = new UserDataManager.UserDataStruct();
        a.MaxScore = 50; a.TotalScore = 10; a.GamePlayCount = 3; a.GameJewel = 7;
        a.m_CharacterInfoList = new List<GameCharacterUserInfo> { NewC(1, true), NewC(2, true) };
        a.m_MissionUserInfoList = new List<MissionUserInfo> { NewM(3, 30, true), NewM(4, 10, false), NewM(5, 5, false) };
        UserDataManager.UserDataStruct b = new UserDataManager.UserDataStruct();
        b.MaxScore = 40; b.TotalScore = 20; b.GamePlayCount = 2; b.GameJewel = 99;
        b.m_CharacterInfoList = new List<GameCharacterUserInfo> { NewC(2, false), NewC(9, false) };
        b.m_MissionUserInfoList = new List<MissionUserInfo> { NewM(3, 0, false), NewM(4, 20, false), NewM(5, 2, false), NewM(6, 1, false) };

        // Scores and play count take the larger side (50, 20, 3), but jewels come from the first
        // side: 7, not 99.
        UserDataManager.UserDataStruct r = U.MergedUserDataStruct(a, b);
        Assert.Equal(new[] { 50, 20, 3, 7 }, new[] { r.MaxScore, r.TotalScore, r.GamePlayCount, r.GameJewel });
        // A character is unlocked if either side has it unlocked; one found on one side only (9)
        // is kept.
        Assert.Equal(new[] { "1:True", "2:True", "9:False" }, r.m_CharacterInfoList.ConvertAll(c => c.Index + ":" + c.Unlocked));
        // Missions keep the larger count and either side's unlock; mission 6, only in b, is kept.
        Assert.Equal(new[] { "3:30:True", "4:20:False", "5:5:False", "6:1:False" },
            r.m_MissionUserInfoList.ConvertAll(m => m.Index + ":" + m.CurCount + ":" + m.Unlocked));

        // a side with no lists (an empty file) still merges
        r = U.MergedUserDataStruct(new UserDataManager.UserDataStruct(), b);
        Assert.Equal(4, r.m_MissionUserInfoList.Count);
    }
}
