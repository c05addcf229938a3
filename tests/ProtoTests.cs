/*
 * Drives the Proto scene, which hosts a small prototype game, a JSON logging example, an inventory
 * example, a trailing line and a pixel-sized sprite, then runs the host program itself from
 * standard input. Proto spends 40 frames in Main before loading Proto and returns the prototype's
 * manager. Clones finds spawned copies by their "(Clone)" name, and Best reads the leaderboard so
 * a prototype game over can be checked for posting its score.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using GooglePlayGames;

// Scene 3 (Proto): the test* prototype game, classtojson, the inventory example, linetest and pixeltest; and the start.
public class ProtoTests
{
    static GameObject[] Clones(string _name) => EngineLoop.AllObjects.Where(o => o.name == _name + "(Clone)").ToArray();

    static long Best() => PlayGamesPlatform.Instance.GetBestScore(Constant.T100_GOOGLEPLAYGAMES_LEADERBOARD_DEFAULT_ID);

    // Main signs in first, so the prototype's game over can post its score.
    static testgamemanager Proto()
    {
        TestKit.Run("frames 40", "load Proto", "frames 1");
        return testgamemanager.instance;
    }

    [Fact]
    public void PrototypeStartsRisesSpawnsScoresTakesPillsAndEndsOnAHit()
    {
        string dir = TestKit.Start();
        testgamemanager gm = Proto();
        testscript p = gm.m_Player;
        TestKit.Run("frames 5");
        Assert.Equal(Vector3.zero, p.transform.position);
        TestKit.Run("press", "frames 10", "release");
        Assert.False(gm.m_ReadyObject.activeSelf);
        Assert.True(p.transform.position.y > 0.1f);
        // Zeroing both forces and the vertical speed keeps the player at a fixed height, so only
        // placed objects affect it.
        p.m_UpForce = p.m_DownForce = p.m_MoveSpeed.y = 0f;   // level flight from here
        // No obstacle exists after 139 more frames but exactly one does after 3 more, fixing when
        // the first spawn happens.
        TestKit.Run("frames 139");
        Assert.Empty(Clones("Obstacle"));
        TestKit.Run("frames 3");
        testgameobject ob = Clones("Obstacle").Single().GetComponent<testgameobject>();

        // Parts out of the way; the four pills in a row ahead: speedup, sizeup, then speeddown, sizedown.
        ob.TopObject.transform.localPosition = Vector3.up * 30f;
        ob.BotObject.transform.localPosition = Vector3.down * 30f;
        // The order array maps slots so the pills are met as speed up, size up, speed down, size
        // down, at 0.6, 1.8, 3.0 and 4.2 units ahead.
        int[] order = { 0, 2, 1, 3 };
        for (int k = 0; k < 4; k++)
        {
            ob.m_ItemList[order[k]].SetActive(true);
            ob.m_ItemList[order[k]].transform.position = p.transform.position + Vector3.right * (0.6f + 1.2f * k);
        }
        string s = TestKit.Run("frames 80");
        // After 80 frames the first two pills have acted; 100 more frames bring speed and size
        // back to 1.
        Assert.Equal(1.5f, p.m_MoveSpeed.x);
        Assert.InRange(p.transform.localScale.x, 1.45f, 1.5f);
        s += TestKit.Run("frames 100");
        Assert.Equal(1f, p.m_MoveSpeed.x);
        Assert.InRange(p.transform.localScale.x, 1f, 1.05f);
        Assert.All(ob.m_ItemList, i => Assert.True(i == null));
        Assert.Matches("(?s)SpeedUp.*SizeUp.*SpeedDown.*SizeDown", s);
        // The score only changes once the obstacle is fully passed, which takes another 40 frames.
        Assert.Equal(0, gm.m_Score);
        Assert.Contains("Audio: play Score", TestKit.Run("frames 40"));
        Assert.Equal("1", gm.m_ScoreText.text);

        // The next obstacle (3 s later) is hit: game over, score posted and saved; a click goes to Main.
        GameObject next = Clones("Obstacle").Single(o => o != ob.gameObject);
        next.GetComponent<testgameobject>().TopObject.transform.position = p.transform.position + Vector3.right;
        // The save file is deleted first, so finding it afterwards shows the game over wrote it.
        File.Delete(Path.Combine(dir, "userdata.data"));
        TestKit.Run("frames 40");
        Assert.True(gm.m_GameOver.gameObject.activeSelf);
        // Game over freezes time; a tap loads Main and restores the time scale to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Best());
        Assert.True(File.Exists(Path.Combine(dir, "userdata.data")));
        TestKit.Run("press", "frames 1", "release");
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    // Leaving the view ends the game as a hit does.
    [Fact]
    public void LeavingTheScreenEndsThePrototype()
    {
        TestKit.Start();
        testgamemanager gm = Proto();
        // A preset score of 3 lets the leaderboard best show that this game over posted it.
        gm.m_Score = 3;
        TestKit.Run("press", "frames 1", "release", "frames 80");
        Assert.True(gm.m_GameOver.gameObject.activeSelf);
        Assert.True(gm.m_Player.transform.position.y < -5f);
        Assert.Equal(3, Best());
    }

    [Fact]
    public void ClassToJsonLogsItsObject()
    {
        TestKit.Start();
        // Loading Proto logs one object as a JSON line.
        Assert.Contains("{\"Inde\":2,\"hihi\":\"ho\"}" + Environment.NewLine, TestKit.Run("load Proto", "frames 1"));
    }

    [Fact]
    public void EquipItemsEquipsKnownIdsWarnsOfOthersAndGoesAwayAndTheRandomButtonEquipsFromTheDatabase()
    {
        TestKit.Start();
        string s = TestKit.Run("load Proto", "frames 1");
        InvEquipment eq = GameObject.Find("Equipment").GetComponent<InvEquipment>();
        // EquipItems removes itself once it has run, after equipping Sword and Shield and warning
        // about the unknown ID 99.
        Assert.True(eq.GetComponent<EquipItems>() == null);
        Assert.Contains("Warning: Can't resolve the item ID of 99", s);
        Assert.Equal(new[] { "Sword", "Shield" }, eq.equippedItems.Where(i => i != null).Select(i => i.baseItem.name));
        Assert.InRange(eq.GetItem(InvBaseItem.Slot.Shield).itemLevel, 5, 15);
        InvGameItem[] before = (InvGameItem[])eq.equippedItems.Clone();
        TestKit.Run("click EquipRandom");
        // Except and Single require the random button to change exactly one slot, and the new item
        // must come from the first database's items within its level range.
        InvGameItem got = eq.equippedItems.Except(before).Single();
        Assert.Contains(got.baseItem, InvDatabase.list[0].items);
        Assert.InRange(got.itemLevel, got.baseItem.minItemLevel, got.baseItem.maxItemLevel);
    }

    [Fact]
    public void LineFollowsTheLast50PlayerPositionsAndPixelFollowsTargety()
    {
        TestKit.Start();
        TestKit.Run("load Proto");
        Transform p = testgamemanager.instance.m_Player.transform;
        string s = "";
        for (int i = 0; i < 60; i++)
        {
            // The player moves one unit right each frame, so after 60 frames the line's points
            // hold x 59 down to 10, newest first, and no error is logged.
            p.position = new Vector3(i, 1f, 0f);
            s += TestKit.Run("frames 1");
        }
        LineRenderer line = p.GetComponent<LineRenderer>();
        for (int a = 0; a < 50; a++) Assert.Equal(new Vector3(59 - a, 1f, 0f), line.GetPosition(a));
        Assert.DoesNotContain("Error", s);
        pixeltest px = GameObject.Find("Pixel").GetComponent<pixeltest>();
        // Setting targety resizes the pixel sprite on the next frame.
        px.targety = 2f;
        TestKit.Run("frames 1");
        Assert.InRange(px.sprite.dimensions.y, 426.99f, 427.01f);
    }

    // The program reads commands from standard input until quit.
    [Fact]
    public void ProgramRunsTypedCommandsUntilQuit()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        TextReader old = Console.In;
        // The host reads commands from standard input; the original reader is restored even if
        // Main throws.
        Console.SetIn(new StringReader("frames 5\nquit\n"));
        try { Assert.Contains("Application.Quit", TestKit.Capture(() => Program.Main(new[] { "--data", dir }))); }
        finally { Console.SetIn(old); }
        // Only the five typed frames run before quit.
        Assert.Equal(5, EngineLoop.FrameCount);
    }
}
