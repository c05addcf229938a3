/*
 * Holds the names and codes that other scripts compare against. These are the scene names given to
 * Application.LoadLevel, the mission type codes passed to GameMissionDataManager.SetMissionData,
 * the achievement kinds and the leaderboard id posted at game over, and the obstacle type codes
 * read from the balance table. A changed value must still match the data or scene it is compared
 * with.
 */
using UnityEngine;

/// <summary>
/// Fixed names, keys and ids shared by the game's scripts.
/// </summary>
public class Constant
{
    // LoadingWindows 키
    public const string DefalutAppName = "GameDataKey";
    public const string AppVersionInfo = "1.0.0";

    // 씬 이름
    public const string SCENE_Main = "Main";
    /// <summary>
    /// Both scene names are loaded by name from GamePlayManager, so they must match the scene names
    /// in the build exactly. Retry reloads Play and home loads Main.
    /// </summary>
    public const string SCENE_Play = "Play";

    // 캐릭터 화면 페이지 (테마의 CategoryType)
    public enum T100_CATEGORY_TYPE
    {
        SUPPLY = 1,
        CHRISTMAS = 2,
        ANIMAL = 3,
    }

    // 미션 타입
    public const int T100_MISSION_TYPE_XMAS = 1;
    public const int T100_MISSION_TYPE_XMASEVE = 2;
    /// <summary>
    /// GAMEPLAY receives 1 for each finished game, at game over.
    /// </summary>
    public const int T100_MISSION_TYPE_GAMEPLAY = 3;
    /// <summary>
    /// SetMissionData treats only MAXSCORE as a best value. Its progress becomes the larger of the
    /// stored count and the reported score, so a game of 40 after a best of 55 leaves 55. Every
    /// other type adds the reported count.
    /// </summary>
    public const int T100_MISSION_TYPE_MAXSCORE = 4;
    public const int T100_MISSION_TYPE_LARGEPILL = 5;
    public const int T100_MISSION_TYPE_SMALLPILL = 6;
    public const int T100_MISSION_TYPE_FASTPILL = 7;
    public const int T100_MISSION_TYPE_SLOWPILL = 8;
    /// <summary>
    /// PILLTOTAL is reported with 1 alongside each of the four pill types, so one pill moves two
    /// missions on.
    /// </summary>
    public const int T100_MISSION_TYPE_PILLTOTAL = 9;
    /// <summary>
    /// SHARE receives 1 each time the share button is pressed.
    /// </summary>
    public const int T100_MISSION_TYPE_SHARE = 10;

    // 업적 타입
    public const int T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL = 1;
    /// <summary>
    /// ReportAchievement adds steps only for STEP achievements. An achievement of either kind is
    /// reported complete once its mission is unlocked.
    /// </summary>
    public const int T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP = 2;

    // 업적 아이디
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_XMAS = "achievement_xmas";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_XMASEVE = "achievement_xmaseve";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN1GAMES = "achievement_run1games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN30GAMES = "achievement_run30games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN50GAMES = "achievement_run50games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN100GAMES = "achievement_run100games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN200GAMES = "achievement_run200games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN500GAMES = "achievement_run500games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN1000GAMES = "achievement_run1000games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN2500GAMES = "achievement_run2500games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN5000GAMES = "achievement_run5000games";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE10 = "achievement_score10";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE30 = "achievement_score30";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE50 = "achievement_score50";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE70 = "achievement_score70";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE100 = "achievement_score100";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE150 = "achievement_score150";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE200 = "achievement_score200";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE300 = "achievement_score300";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE500 = "achievement_score500";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_LARGEPILL = "achievement_largepill";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SMALLPILL = "achievement_smallpill";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_FASTPILL = "achievement_fastpill";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SLOWPILL = "achievement_slowpill";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_PILL50 = "achievement_pill50";
    public const string T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SHARE = "achievement_share";

    // 리더보드 아이디
    public const string T100_GOOGLEPLAYGAMES_LEADERBOARD_DEFAULT_ID = "leaderboard_default";

    // 장애물 타입
    public const int T100_OBSTACLE_TWOHOLE = 1;
    /// <summary>
    /// ObstacleType TWOHOLE picks the two-hole prefab and MOVE picks the moving one. Any other
    /// value, NORMAL included, falls to the plain obstacle in ProcessObstacleSpawn.
    /// </summary>
    public const int T100_OBSTACLE_NORMAL = 2;
    public const int T100_OBSTACLE_MOVE = 3;
}
