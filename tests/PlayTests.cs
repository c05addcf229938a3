/*
 * Drives the Play scene through the in-process host with TestKit commands and checks game state,
 * score, saved user data, leaderboard, screenshot pixels and the character's trail mesh. Most
 * tests begin with Play, which starts a fresh device, equips a character and taps once so the game
 * is running. Spawn forces the obstacle timer to expire so a clone appears on the next frame.
 * Level keeps the character at height 0 frame by frame so that a placed obstacle or pill, not
 * drift, decides what it hits. Shot reads back the saved screenshot so the game-over overlay
 * colour can be checked.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Scene 2 Play through the host: the game of GamePlayManager, its obstacles, pills, game over and buttons.
public class PlayTests
{
    static GamePlayManager Gm => GamePlayManager.Instance;
    static Transform Ch => Gm.m_Character.transform;
    static UserDataManager User => UserDataManager.Instance;

    // Play loaded on a new device (character _equip equipped), started with a tap and let go; returns the data folder.
    static string Play(int _equip = 1)
    {
        string dir = TestKit.Start();
        // The character info is read before it is equipped; only then does the scene load, so it
        // starts with that character's theme.
        User.GetCharacterInfo(_equip);
        User.EquipCharacter(_equip);
        TestKit.Run("load Play", "frames 3", "press", "frames 1", "release");
        return dir;
    }

    // The obstacle the game spawns once its timer runs out (the newest clone of prefab _name).
    static GameObject Spawn(string _name)
    {
        // Setting the timer equal to its period makes the game spawn on the very next frame
        // instead of waiting out the interval.
        Gm.m_ObstacleRegenTimer = Gm.m_ObstacleRegenTime;
        TestKit.Run("frames 1");
        // Last relies on AllObjects listing objects in creation order, so the newest clone of that
        // prefab is returned.
        return EngineLoop.AllObjects.Last(o => o.name == _name + "(Clone)");
    }

    // _frames frames with the character kept at height 0 (a player holding it level); returns what they print.
    static string Level(int _frames)
    {
        string log = "";
        for (int i = 0; i < _frames; i++)
        {
            // The output of each frame is appended before the height is reset, so sounds played
            // during any of the frames stay in the returned log.
            log += TestKit.Run("frames 1");
            Ch.position = new Vector3(Ch.position.x, 0f, 0f);
        }
        return log;
    }

    // RGB of pixel (_x, _y) (y from the bottom) of <data>/ScreenShot.png, whose rows the encoder writes unfiltered.
    static byte[] Shot(string _dir, int _x, int _y)
    {
        byte[] b = File.ReadAllBytes(Path.Combine(_dir, "ScreenShot.png"));
        // A PNG starts with an 8-byte signature and then the IHDR chunk (4-byte length, 4-byte
        // type), so width and height are the big-endian ints at offsets 16 and 20.
        int w = BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(16)), h = BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(20));
        MemoryStream idat = new MemoryStream(), raw = new MemoryStream();
        // Each chunk is 4 bytes of length, 4 of type, n of data and 4 of CRC, hence the step of 12
        // + n; the data of every IDAT chunk is joined because the zlib stream may be split across
        // them.
        for (int p = 8, n; p < b.Length; p += 12 + n)
        {
            n = BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(p));
            if (Encoding.ASCII.GetString(b, p + 4, 4) == "IDAT") idat.Write(b, p + 8, n);
        }
        idat.Position = 0;
        new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
        // Each row is one filter byte plus 3 bytes per pixel, and rows run top-down, so y counts
        // from the bottom through h - 1 - y. For example, with w = 4 and h = 2, pixel (1, 0) is in
        // the second stored row: 1 × 13 + 1 + 3 = byte 17.
        return raw.ToArray().Skip((h - 1 - _y) * (1 + 3 * w) + 1 + 3 * _x).Take(3).ToArray();
    }

    [Fact]
    public void TapStartsHoldRisesReleaseFallsAndTheViewFollows()
    {
        TestKit.Start();
        TestKit.Run("load Play", "frames 10");
        Assert.Equal(GamePlayManager.GameState.READY, Gm.m_GameState);
        Assert.Equal(0f, Ch.position.x);
        TestKit.Run("press", "frames 20");
        Assert.Equal(GamePlayManager.GameState.PLAYING, Gm.m_GameState);
        Assert.Null(GameObject.Find("Ready"));
        float y = Ch.position.y;
        TestKit.Run("frames 5");
        Assert.True(Ch.position.y > y);
        TestKit.Run("release", "frames 25");
        y = Ch.position.y;
        TestKit.Run("frames 5");
        Assert.True(Ch.position.y < y);

        // The camera tracks the character horizontally, the particles stay about 9 units ahead of
        // it and the sketchbook sprites extend from near the view's left edge past x 6.5.
        float x = Gm.m_Camera.transform.position.x;
        Assert.Equal(Ch.position.x, x, 3);
        Assert.Equal(x + 9f, GameObject.Find("Particles").transform.position.x, 0.1f);
        var rings = GameObject.Find("SketchBook").GetComponent<SketchBookEffect>().m_SpriteList.Select(r => r.transform.position.x);
        Assert.True(rings.Min() > x - 5.8f && rings.Max() > 6.5f);
        // With no further input, 100 frames are enough for the character to leave play and end the
        // game.
        TestKit.Run("frames 100");
        Assert.Equal(GamePlayManager.GameState.GAMEOVER, Gm.m_GameState);
    }

    [Fact]
    public void PassingScoresOnceAndHittingEndsTheGameOnce()
    {
        string dir = TestKit.Start();
        // Signing in first lets the game over post its score, which the leaderboard assertion
        // depends on.
        PRISAVEXGooglePlayGamesManager.Instance.Init(false);
        PRISAVEXGooglePlayGamesManager.Instance.SignIn();
        TestKit.Run("load Play", "frames 3", "press", "frames 1", "release");
        // Through the top gap (hole 1.1 at score 0), by the middle wall.
        TwoHoleObstacle o = Spawn("TwoHoleObstacle1").GetComponent<TwoHoleObstacle>();
        // The obstacle's y is chosen so its Top part sits at world y 5.55, and the character, held
        // at 0 by Level, passes through the top gap just 0.1 ahead.
        o.transform.position = new Vector3(Ch.position.x + 0.1f, 5.55f - o.TopObject.transform.localPosition.y, 0f);
        string log = Level(20);
        Assert.Equal(1, Gm.m_Score);
        Assert.Equal("1", Gm.m_ScoreLabel.text);
        // Exactly one Score sound shows the pass is counted once even though the character spends
        // several frames inside the gap.
        Assert.Single(Regex.Matches(log, "play Score"));
        Assert.Equal(GamePlayManager.GameState.PLAYING, Gm.m_GameState);

        // Into the next one's middle wall, then into its bottom wall.
        o = Spawn("TwoHoleObstacle1").GetComponent<TwoHoleObstacle>();
        // The Middle part is centred on the character's height, so the next frame is a collision.
        o.transform.position = Ch.position + new Vector3(0.1f, -o.MidObject.transform.localPosition.y, 0f);
        log = TestKit.Run("frames 2");
        // Moving onto the bottom wall after the game has already ended checks that a second hit
        // does not play GameOver again.
        Ch.position = o.BotObject.transform.position;
        log += TestKit.Run("frames 2");
        Assert.Equal(GamePlayManager.GameState.GAMEOVER, Gm.m_GameState);
        Assert.Single(Regex.Matches(log, "play GameOver"));
        Assert.NotNull(GameObject.Find("Share"));
        // One game played, with a score of 1 added to the total and set as the maximum.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { User.GamePlayCount, User.TotalScore, User.MaxScore });
        Assert.Equal(1f, User.GetMissionUserInfo(3).CurCount);
        Assert.Equal(1f, User.GetMissionUserInfo(11).CurCount);
        Assert.True(User.GetCharacterInfo(19).Unlocked);
        Assert.Equal(1, PlayGamesPlatform.Instance.GetBestScore(Constant.T100_GOOGLEPLAYGAMES_LEADERBOARD_DEFAULT_ID));
        // Theme 1: white screen, the red half-transparent overlay at the bottom middle.
        Assert.Equal(new byte[] { 255, 255, 255 }, Shot(dir, 0, 0));
        byte[] px = Shot(dir, 427, 0);
        Assert.True(px[0] == 255 && px[1] > 120 && px[1] < 135, string.Join(",", px));
        Assert.Contains("Leaderboard leaderboard_default: best 1", TestKit.Run("click Home", "frames 2", "click LeaderBoardButton"));

        // Restarting on the same folder reloads the saved data, so the play count survives.
        TestKit.Start(dir);
        Assert.Equal(1, User.GamePlayCount);
    }

    [Fact]
    public void EachPillTakesEffectWithItsSoundAndMission()
    {
        Play();
        // The item list is indexed speed up, speed down, size up, size down, matching the sounds,
        // speeds, sizes and missions arrays below.
        GameObject[] pills = Spawn("TwoHoleObstacle1").GetComponent<TwoHoleObstacle>().m_ItemList;
        string[] sounds = { "SpeedUp", "SpeedDown", "SizeUp", "SizeDown" };
        float[] speeds = { 2.5f, 2f, 2f, 2f }, sizes = { 1f, 1f, 1.5f, 1f };
        int[] missions = { 22, 23, 20, 21 };
        for (int i = 0; i < 4; i++)
        {
            // Each pill is enabled and placed on the character; by the end of the 15 levelled
            // frames it must have been taken.
            pills[i].SetActive(true);
            pills[i].transform.position = Ch.position;
            string log = Level(15);
            Assert.Contains("Audio: play " + sounds[i], log);
            // A destroyed Unity object compares equal to null through UnityEngine.Object's
            // overloaded ==, which is why the check is written this way.
            Assert.True(pills[i] == null);
            // Speeds and sizes accumulate across iterations: speed goes 2 → 2.5 → 2 and scale goes
            // 1 → 1.5 → 1.
            Assert.Equal(speeds[i], Gm.m_ForwardSpeed);
            Assert.Equal(sizes[i], Ch.localScale.x, 3);
            Assert.Equal(1f, User.GetMissionUserInfo(missions[i]).CurCount);
        }
        // Mission 24 counts every pill, so after all four it reaches 4.
        Assert.Equal(4f, User.GetMissionUserInfo(24).CurCount);
        Assert.Equal(GamePlayManager.GameState.PLAYING, Gm.m_GameState);
    }

    [Fact]
    public void ObstacleTypeAndHoleFollowTheScoreAndMoversMoveOnlyWhilePlaying()
    {
        Play();
        Transform mover = null;
        foreach (var (score, name, hole) in new[] { (0, "TwoHoleObstacle1", 1.1f), (120, "MoveObstacle1", 1.5f), (300, "NormalObstacle1", 1f) })
        {
            // The score is set before spawning because it selects the obstacle type and hole size;
            // the score thresholds are each paired with the expected prefab.
            Gm.m_Score = score;
            Transform o = Spawn(name).transform, mid = o.Find("Middle");
            float gap = o.Find("Top").localPosition.y - o.Find("Bottom").localPosition.y - 10f;
            // two holes: the walls' span less the middle wall's height (its tiled sprite, 213.5 pixels a unit)
            if (mid != null) gap = (gap - mid.GetComponent<tk2dTiledSprite>().dimensions.y / 213.5f) / 2f;
            Assert.Equal(hole, gap, 3);
            // The Top of the MoveObstacle is remembered so its motion can be compared before and
            // after game over.
            if (name[0] == 'M') mover = o.Find("Top");
        }
        float y = mover.localPosition.y;
        TestKit.Run("frames 5");
        Assert.NotEqual(y, mover.localPosition.y);
        // Lifting the character 10 units ends the game on the next frame; after that the mover's
        // Top must no longer change position.
        Ch.position += Vector3.up * 10f;
        TestKit.Run("frames 1");
        Assert.Equal(GamePlayManager.GameState.GAMEOVER, Gm.m_GameState);
        y = mover.localPosition.y;
        TestKit.Run("frames 5");
        Assert.Equal(y, mover.localPosition.y);
    }

    [Fact]
    public void ShareRetryAndHome()
    {
        Play();
        Ch.position += Vector3.up * 10f;
        // Share sends the saved screenshot through an activity and counts toward mission 26, which
        // also unlocks character 11.
        string log = TestKit.Run("frames 1", "click Share", "frames 2");
        Assert.Matches("startActivity: .*ScreenShot.png", log);
        Assert.True(User.GetMissionUserInfo(26).Unlocked);
        Assert.True(User.GetCharacterInfo(11).Unlocked);

        // Retry reloads Play in READY, and a second game is then ended the same way before Home
        // returns to Main.
        TestKit.Run("click Retry", "frames 1");
        Assert.Equal("Play", Application.loadedLevelName);
        Assert.Equal(GamePlayManager.GameState.READY, Gm.m_GameState);
        TestKit.Run("press", "frames 1", "release");
        Ch.position += Vector3.up * 10f;
        TestKit.Run("frames 1", "click Home", "frames 1");
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void TrailMeshHasWidthAndUsesEveryVertex()
    {
        Play();
        // Forty frames let the trail grow before its mesh is inspected.
        TestKit.Run("frames 40");
        Mesh m = Ch.GetComponent<MeshFilter>().mesh;
        Vector3[] v = m.vertices;
        // Every vertex index appears in some triangle, and the uv and colour arrays match the
        // vertex count.
        Assert.Equal(Enumerable.Range(0, v.Length), m.triangles.Distinct().OrderBy(i => i));
        Assert.Equal(v.Length, m.uv.Length);
        Assert.Equal(v.Length, m.colors.Length);
        float width = Ch.GetComponent<PRISAVEXCustomLineRenderer>().m_Width;
        // Vertices come in pairs, one on each edge of the strip, each pair set exactly the
        // renderer's width apart.
        for (int i = 0; i < v.Length; i += 2) Assert.Equal(width, Vector3.Distance(v[i], v[i + 1]), 3);
        // With colour scrolling on, the head colour must change after a single frame.
        Ch.GetComponent<PRISAVEXCustomLineRenderer>().m_ColorScrolls = true;
        Color head = m.colors[0];
        TestKit.Run("frames 1");
        Assert.NotEqual(head, m.colors[0]);
    }

    // The equipped character's theme picks the colours, the BGM and the obstacle set, and its own rise speed
    // counts.
    [Fact]
    public void TheEquippedCharactersThemeAndSpeedsCount()
    {
        // Character 10 carries the second theme, seen in the BGM clip, the camera colour, the
        // white score label and the Christmas obstacle set.
        Play(10);
        TestKit.Run("press", "frames 10");
        Assert.Equal("Theme2", GameObject.Find("AudioManager").GetComponent<AudioSource>().clip.name);
        Assert.Equal(new Color(0f, 20f / 255f, 64f / 255f), Gm.m_Camera.backgroundColor);
        Assert.Equal(Color.white, Gm.m_ScoreLabel.color);
        Assert.Equal(7f * 0.2f, Gm.m_UpDownSpeed, 3);
        Assert.IsType<TwoHoleObstacle_Christmas>(Spawn("TwoHoleObstacle2").GetComponent<TwoHoleObstacle>());
    }

    [Fact]
    public void SpeedsAndSizeStayWithinBounds()
    {
        Play();
        // Three speed-ups stop at 3 and five speed-downs stop at 0.6, showing both limits clamp.
        for (int i = 0; i < 3; i++) Gm.SpeedUp();
        Assert.Equal(3f, Gm.m_ForwardSpeed);
        for (int i = 0; i < 5; i++) Gm.SpeedDown();
        Assert.Equal(0.6f, Gm.m_ForwardSpeed);
        Gm.SizeDown();
        Gm.SizeDown();
        TestKit.Run("press");
        // Scale changes over time, so 60 levelled frames are run before two size-downs are checked
        // to have reached 0.5.
        Level(60);
        Assert.Equal(0.5f, Ch.localScale.x, 3);
        Assert.Equal(9.8f, Gm.m_UpDownSpeed, 3);
    }
}
