/*
 * Holds the game's fixed balance tables for characters, themes, missions and obstacle stages,
 * built in code when the singleton is first accessed. Each Initialize step fills its table through
 * a Set helper that upserts by key, so a repeated key replaces the earlier entry in place rather
 * than adding a second one. Lookups scan the lists linearly, and a miss logs and returns a new
 * default object. Characters point to themes by ThemeIndex and to missions by UnlockMission, so
 * filtering characters by category goes through the theme table. The two ad settings are kept only
 * in the string form that LoadingWindows.NextE returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBalanceDataManager
{
    private bool MissionUnlocked;
    private static GameBalanceDataManager instance;

    public List<GameCharacterBalanceInfo> m_CharacterList = new List<GameCharacterBalanceInfo>();
    public List<GameThemeBalanceInfo> m_ThemeList = new List<GameThemeBalanceInfo>(); 
    public List<MissionBalanceInfo> m_MissionList = new List<MissionBalanceInfo>();
    public List<GameObstacleBalanceInfo> m_ObstacleBalanceList = new List<GameObstacleBalanceInfo>();

    /// <summary>
    /// Carries the same pair of ad settings as the manager's own properties, stored the same way:
    /// each int lives only as the string from LoadingWindows.NextE and is read back through
    /// LoadingWindows.NextD and int.Parse. A default instance has null fields, so both properties
    /// read 0 until they are set.
    /// </summary>
    public struct GameBalanceDataStruct    
    {
        string m_ShowAdmob;
        string m_ShowAdmobAmount;

        public int ShowAdmob
        {
            get
            {

                // A null or empty field means the value was never set, so the getter returns 0
                // without calling NextD. This is the state of a default struct.
                if (m_ShowAdmob == null || m_ShowAdmob.Equals(string.Empty))
                {
                    return 0;
                }

                string tempString = LoadingWindows.NextD(m_ShowAdmob, Constant.DefalutAppName);

                // int.Parse throws FormatException if the NextD result is not integer text, so the
                // field must only be written by the setter.
                int nResult = int.Parse(tempString);
                return nResult;
            }

            set
            {
                // The setter passes the same Constant.DefalutAppName argument to NextE that the
                // getter passes to NextD. The field holds whatever NextE returns for the decimal
                // text of value.
                string appendstr = LoadingWindows.NextE(value.ToString(), Constant.DefalutAppName);
                m_ShowAdmob = appendstr;
            }
        }

        public int ShowAdmobAmount
        {
            get
            {

                // Same rule as ShowAdmob, applied to its own field: an unset field reads as 0.
                if (m_ShowAdmobAmount == null || m_ShowAdmobAmount.Equals(string.Empty))
                {
                    return 0;
                }

                string tempString = LoadingWindows.NextD(m_ShowAdmobAmount, Constant.DefalutAppName);

                int nResult = int.Parse(tempString);
                return nResult;
            }

            set
            {
                string appendstr = LoadingWindows.NextE(value.ToString(), Constant.DefalutAppName);
                m_ShowAdmobAmount = appendstr;
            }
        }
    };


    /// <summary>
    /// Creates the single manager on first access and runs Initialize before returning it, so
    /// callers such as GameCharacterButton see filled tables. Nothing here replaces instance
    /// afterwards, so Initialize runs once.
    /// </summary>
    public static GameBalanceDataManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameBalanceDataManager();
                instance.Initialize();
            }
            return instance;
        }
    }

    // admob stuff 
    string m_ShowAdmob;
    string m_ShowAdmobAmount;

    /// <summary>
    /// Reads 0 while m_ShowAdmob is null or empty. Initialize never assigns it, so it stays 0
    /// unless a caller sets it. Otherwise the stored string goes through LoadingWindows.NextD and
    /// int.Parse, which throws on text that is not an integer.
    /// </summary>
    public int ShowAdmob
    {
        get
        {

            if(m_ShowAdmob == null || m_ShowAdmob.Equals(string.Empty))
            {
                return 0;
            }

            string tempString = LoadingWindows.NextD(m_ShowAdmob, Constant.DefalutAppName);

            int nResult = int.Parse(tempString);
            return nResult;
        }

        set
        {
            string appendstr = LoadingWindows.NextE(value.ToString(), Constant.DefalutAppName);
            m_ShowAdmob = appendstr; 
        }
    }

    /// <summary>
    /// Initialize assigns 2 on construction, so after that this reads 2 through the NextD and
    /// int.Parse path unless it is reassigned. The empty check that returns 0 only matters before
    /// that assignment.
    /// </summary>
    public int ShowAdmobAmount
    {
        get
        {

            if (m_ShowAdmobAmount == null || m_ShowAdmobAmount.Equals(string.Empty))
            {
                return 0;
            }

            string tempString = LoadingWindows.NextD(m_ShowAdmobAmount, Constant.DefalutAppName);

            int nResult = int.Parse(tempString);
            return nResult;
        }

        set
        {
            string appendstr = LoadingWindows.NextE(value.ToString(), Constant.DefalutAppName);
            m_ShowAdmobAmount = appendstr; 
        }
    }

    /// <summary>
    /// Sets ShowAdmobAmount, then loads characters, themes, missions and obstacles. Characters can
    /// load before themes because SetCharacterInfo only stores ThemeIndex. The theme is looked up
    /// later, in GetCharacterListByCategory.
    /// </summary>
    private void Initialize()
    {
        ShowAdmobAmount = 2;
        InitializeCharacterInfo();
        InitializeTheme();
        InitializeMissionInfo();
        InitializeObstacle();
    }

    public void ClearAllList()
    {
    }


    #region CHARACTER INFO
    /// <summary>
    /// Registers 27 characters with indices 1–27, nine per theme: ThemeIndex 1 holds 1–9, 2 holds
    /// 10–18 and 3 holds 19–27. Within each group the three speed presets repeat in call order:
    /// crayon, highlight, pink pen. The UnlockMission values cover 0 and every mission index from 1
    /// to 26 exactly once. So each mission unlocks exactly one character, and character 1, with
    /// UnlockMission 0, needs none. BuyCost is 0 and both sound names are empty for every entry.
    /// </summary>
    public void InitializeCharacterInfo()
    {
        // Unlike the theme and mission lists, this list is kept if it already exists. A second
        // call upserts the same 27 keys and leaves entries with any other index in place.
        if (m_CharacterList == null)
        {
            m_CharacterList = new List<GameCharacterBalanceInfo>();
        }

        // Each preset is MaxSpeed, MoveUpSpeed and MoveDownSpeed, and each down value is the
        // negated up value. For example, highlight uses 13.0 up and -13.0 down. All three presets
        // share a MaxSpeed of 9.8.
        float crayonM = 9.8f; float crayonU = 9.8f; float crayonD = -9.8f;
        float highlightM = 9.8f; float highlightU = 13.0f; float highlightD = -13.0f;
        float pinkpenM = 9.8f; float pinkpenU = 7.0f;  float pinkpenD = -7.0f;

        // General
        SetCharacterInfo(1, "CRAYON", "CCCCRAYON~", 
            string.Empty, string.Empty,
            crayonM,crayonU,crayonD, 1, 0, 0);
        SetCharacterInfo(4, "HIGHLIGHT", "IS IT IMPORTANT?", 
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 1, 11, 0);
        SetCharacterInfo(8, "PINK PEN", "DONT REMOVE MY CLOTH",
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 1, 5, 0);
        SetCharacterInfo(6, "PEN", "SIGNING...", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 1, 6, 0);
        SetCharacterInfo(7, "PAINT", "BBBBBRUSH~", 
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 1, 7, 0);
        // PENCIL's UnlockMission of 17 points at the SCORE 200 entry registered in
        // InitializeMissionInfo.
        SetCharacterInfo(5, "PENCIL", "PENCIL",
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 1, 17, 0);// UNLOCK MISSION
        SetCharacterInfo(2, "SCISSORS", "CUT IT", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 1, 8, 0);
        SetCharacterInfo(3, "CUTTER", "CUT", 
            string.Empty, string.Empty, 
            highlightM, highlightU, highlightD, 1, 16, 0);
        SetCharacterInfo(9, "SPRAY", "PSSSSSSSSSSSSSS", 
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 1, 10, 0);

        // CHRISTMAS

        SetCharacterInfo(11, "SANTA'S HAT", "SANTA WEARS IT", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 2, 26, 0);
        SetCharacterInfo(13, "SNOWMAN", "DO YOU WANT TO BUILD ME?", 
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 2, 4, 0);
        SetCharacterInfo(10, "RUDOLF", "RED RUDOLF", 
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 2, 1, 0);
        SetCharacterInfo(15, "SANTA", "HOHOHO", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 2, 13, 0);
        SetCharacterInfo(14, "X-MAS PRESENT", "SANTAS PRESENT FOR YOU", 
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 2, 2, 0);
        SetCharacterInfo(12, "JINGLEBELL", "RING RING RING", 
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 2, 20, 0);
        SetCharacterInfo(17, "SNOW", "I'M FALLING~", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 2, 21, 0);
        SetCharacterInfo(18, "CHRISTMAS TREE", "I'M A GLOWING TREE!", 
            string.Empty, string.Empty, 
            highlightM, highlightU, highlightD, 2, 22, 0);
        SetCharacterInfo(16, "ANGEL", "JESUS",
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 2, 23, 0);

        // ANIMAL
        SetCharacterInfo(19, "WHALE", "R", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 3, 25, 0);
        SetCharacterInfo(20, "PANDA", "R",
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 3, 3, 0);
        SetCharacterInfo(21, "SNAKE", "R",
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 3, 12, 0);
        SetCharacterInfo(22, "FISH", "R", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 3, 14, 0);
        SetCharacterInfo(23, "SUNFISH", "R",
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 3, 15, 0);
        SetCharacterInfo(24, "PENGUIN", "Re",
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 3, 24, 0);
        SetCharacterInfo(25, "BIRD", "R", 
            string.Empty, string.Empty,
            crayonM, crayonU, crayonD, 3, 9, 0);
        SetCharacterInfo(26, "DOGGY", "R",
            string.Empty, string.Empty,
            highlightM, highlightU, highlightD, 3, 18, 0);
        SetCharacterInfo(27, "BLUE SHEEP", "R",
            string.Empty, string.Empty,
            pinkpenM, pinkpenU, pinkpenD, 3, 19, 0);
    }

    /// <summary>
    /// Packs the arguments into a new GameCharacterBalanceInfo and passes it to the object
    /// overload, so the same key rule applies. An entry with this index is replaced; otherwise the
    /// new one is appended.
    /// </summary>
    public void SetCharacterInfo(int _index, string _charactername, string _characterdescription, 
        string _characterrepeatsound, string _charactertouchsound, 
        float _maxspeed, float _moveupspeed, float _movedownspeed,
        int _themeindex, int _unlockmission, int _buycost)
    {
        GameCharacterBalanceInfo t_info = new GameCharacterBalanceInfo();
        t_info.Index = _index;
        t_info.CharacterName = _charactername;
        t_info.CharacterDescription = _characterdescription;
        t_info.CharacterRepeatSound = _characterrepeatsound;
        t_info.CharacterTouchSound = _charactertouchsound;
        t_info.MaxSpeed = _maxspeed;
        t_info.MoveUpSpeed = _moveupspeed;
        t_info.MoveDownSpeed = _movedownspeed;
        t_info.ThemeIndex = _themeindex;
        t_info.UnlockMission = _unlockmission;
        t_info.BuyCost = _buycost;

        SetCharacterInfo(t_info);
    }

    /// <summary>
    /// Upserts by Index with a linear scan. The first entry with a matching Index is overwritten in
    /// its current position and the method returns, so list order stays the order in which each
    /// index was first added. If no entry matches, the data is appended at the end.
    /// </summary>
    public void SetCharacterInfo(GameCharacterBalanceInfo _data)
    {
        for (int i = 0; i < m_CharacterList.Count; i++)
        {
            if (m_CharacterList[i].Index == _data.Index)
            {
                m_CharacterList[i] = _data;
                return;
            }
        }

        m_CharacterList.Add(_data);
    }

    /// <summary>
    /// Returns the first entry with a matching Index. On a miss, for example index 0 from an empty
    /// button slot, it logs and returns a new default GameCharacterBalanceInfo that is not added to
    /// the list. Callers then read its default field values.
    /// </summary>
    public GameCharacterBalanceInfo GetCharacterInfo(int _index)
    {
        for (int i = 0; i < m_CharacterList.Count; i++)
        {
            GameCharacterBalanceInfo data = m_CharacterList[i];
            if (data.Index == _index)
            {
                return data;
            }
        }

        Debug.Log("NO CHARACTER BALANCE DATA FOR: " + _index);
        return new GameCharacterBalanceInfo();
    }

    /// <summary>
    /// Builds a new list in registration order, keeping the characters whose theme's CategoryType
    /// equals the enum's int value. The category is looked up per character through
    /// GetThemeInfo(ThemeIndex). With the themes below, ThemeIndex 2 has CategoryType 2, so a
    /// filter value of 2 returns characters 10–18 in call order: 11, 13, 10, 15, 14, 12, 17, 18,
    /// 16.
    /// </summary>
    public List<GameCharacterBalanceInfo> GetCharacterListByCategory(Constant.T100_CATEGORY_TYPE _type)
    {
        List<GameCharacterBalanceInfo> t_ReturnList = new List<GameCharacterBalanceInfo>();

        for (int i = 0; i < m_CharacterList.Count; i++)
        {
            GameCharacterBalanceInfo data = m_CharacterList[i];
            

            // If the theme is missing, GetThemeInfo logs a warning and the comparison runs against
            // a freshly constructed default theme.
            if (GetThemeInfo(data.ThemeIndex).CategoryType == (int)_type)
            {
                t_ReturnList.Add(data);
            }
        }

        return t_ReturnList;
    }
    #endregion

    #region THEME INFO
    /// <summary>
    /// Replaces the theme list outright, then adds three themes whose index, category type and
    /// obstacle index are all equal (1, 2 and 3). Theme 2 pairs a dark blue background with a white
    /// score color. Themes 1 and 3 use a white background with a black score color.
    /// </summary>
    public void InitializeTheme()
    {
        m_ThemeList = new List<GameThemeBalanceInfo>();
        SetThemeInfo(1, 1,
                                    new Color32(255, 255, 255, 255), Color.black, "BGM/Theme1", 
                                    1);
        SetThemeInfo(2, 2,
                                    new Color32(0, 20, 64, 255), Color.white, "BGM/Theme2",
                                    2);
        SetThemeInfo(3, 3,
                                    new Color32(255, 255, 255, 255), Color.black, "BGM/Theme3", 
                                    3);
    }

    /// <summary>
    /// The color parameters are Color, so the Color32 arguments above are converted implicitly,
    /// with each 0–255 channel scaled to 0–1 (64 becomes about 0.25). The new entry is then
    /// upserted by Index.
    /// </summary>
    public void SetThemeInfo(int _index, int _categorytype, Color _backgroundcolor, Color _scorecolor, string _bgm, int _obstacleindex)
    {
        GameThemeBalanceInfo t_info = new GameThemeBalanceInfo();

        t_info.Index = _index;
        t_info.CategoryType = _categorytype;
        t_info.ObstacleIndex = _obstacleindex;
        t_info.BackgroundColor = _backgroundcolor;
        t_info.ScoreColor = _scorecolor;
        t_info.BGM = _bgm;

        SetThemeInfo(t_info);
    }

    /// <summary>
    /// Same upsert rule as for characters: a matching Index is replaced in place; otherwise the
    /// entry is appended.
    /// </summary>
    public void SetThemeInfo(GameThemeBalanceInfo _info)
    {
        for (int i = 0; i < m_ThemeList.Count; i++)
        {
            if (m_ThemeList[i].Index == _info.Index)
            {
                m_ThemeList[i] = _info;
                return;
            }
        }

        m_ThemeList.Add(_info);
    }

    /// <summary>
    /// Linear search by Index. On a miss it logs a warning and returns a new default entry that is
    /// not registered.
    /// </summary>
    public GameThemeBalanceInfo GetThemeInfo(int _index)
    {
        for (int i = 0; i < m_ThemeList.Count; i++)
        {
            GameThemeBalanceInfo data = m_ThemeList[i];
            if (data.Index == _index)
            {
                return data;
            }
        }

        Debug.LogWarning("NO THEME WITH: " + _index);
        return new GameThemeBalanceInfo();
    }
    #endregion

    #region MISSION INFO
    /// <summary>
    /// Replaces the mission list, then registers 26 missions with indices 1–26, the values
    /// characters use as UnlockMission. Gameplay missions use the step achievement type with
    /// GoalCount equal to the number of games; for example, mission 5 has a goal of 100. Score
    /// missions use the normal type with GoalCount as the score threshold. The pill missions are
    /// steps with a goal of 50. The share mission and the two holiday missions are normal with a
    /// goal of 1.
    /// </summary>
    public void InitializeMissionInfo()
    {
        m_MissionList = new List<MissionBalanceInfo>();

        SetMissionInfo(1, Constant.T100_MISSION_TYPE_XMAS, 1, 
                            "X-mas", "PLAY ON 12/25", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_XMAS,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(2, Constant.T100_MISSION_TYPE_XMASEVE, 1, 
                            "X-mas eve", "PLAY ON 12/24", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_XMASEVE,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(3, Constant.T100_MISSION_TYPE_GAMEPLAY, 30,
                            "30 game", "PLAY 30 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN30GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(4, Constant.T100_MISSION_TYPE_GAMEPLAY, 50,
                            "50 game", "PLAY 50 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN50GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(5, Constant.T100_MISSION_TYPE_GAMEPLAY, 100,
                            "100 game", "PLAY 100 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN100GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(6, Constant.T100_MISSION_TYPE_GAMEPLAY, 200,
                            "200 game", "PLAY 200 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN200GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(7, Constant.T100_MISSION_TYPE_GAMEPLAY, 500,
                            "500 game", "PLAY 500 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN500GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(8, Constant.T100_MISSION_TYPE_GAMEPLAY, 1000,
                            "1000 game", "PLAY 1000 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN1000GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(9, Constant.T100_MISSION_TYPE_GAMEPLAY, 2500,
                            "2500 game", "PLAY 2500 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN2500GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(10, Constant.T100_MISSION_TYPE_GAMEPLAY, 5000,
                            "5000 game", "PLAY 5000 GAMES", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN5000GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(11, Constant.T100_MISSION_TYPE_MAXSCORE, 10,
                            "SCORE 10", "SCORE OVER 10", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE10,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(12, Constant.T100_MISSION_TYPE_MAXSCORE, 30,
                            "SCORE 30", "SCORE OVER 30", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE30,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(13, Constant.T100_MISSION_TYPE_MAXSCORE, 50,
                            "SCORE 50", "SCORE OVER 50", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE50,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(14, Constant.T100_MISSION_TYPE_MAXSCORE, 70,
                            "SCORE 70", "SCORE OVER 70", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE70,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(15, Constant.T100_MISSION_TYPE_MAXSCORE, 100,
                            "SCORE 100", "SCORE OVER 100", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE100,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(16, Constant.T100_MISSION_TYPE_MAXSCORE, 150,
                            "SCORE 150", "SCORE OVER 150", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE150,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(17, Constant.T100_MISSION_TYPE_MAXSCORE, 200,
                            "SCORE 200", "SCORE OVER 200", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE200,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(18, Constant.T100_MISSION_TYPE_MAXSCORE, 300,
                            "SCORE 300", "SCORE OVER 300", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE300,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(19, Constant.T100_MISSION_TYPE_MAXSCORE, 500,
                            "SCORE 500", "SCORE OVER 500", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SCORE500,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);

        SetMissionInfo(20, Constant.T100_MISSION_TYPE_LARGEPILL, 50,
                            "Get Bigger!", "EAT 50 RED PILL", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_LARGEPILL,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(21, Constant.T100_MISSION_TYPE_SMALLPILL, 50,
                            "Get Smaller!", "EAT 50 YELLOW PILL", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SMALLPILL,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(22, Constant.T100_MISSION_TYPE_FASTPILL, 50,
                            "Get Faster!", "EAT 50 GREEN PILL", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_FASTPILL,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(23, Constant.T100_MISSION_TYPE_SLOWPILL, 50,
                            "Get Slower!", "EAT 50 BLUE PILL", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SLOWPILL,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(24, Constant.T100_MISSION_TYPE_PILLTOTAL, 50,
                            "Pill Eater", "EAT 50 PILL IN TOTAL", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_PILL50,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(25, Constant.T100_MISSION_TYPE_GAMEPLAY, 1,
                            "1 GAME", "PLAY 1 GAME", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_RUN1GAMES,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP);

        SetMissionInfo(26, Constant.T100_MISSION_TYPE_SHARE, 1,
                            "SHARE GAME", "SHARE THE GAMEPLAY SCREENSHOT WITH FRIENDS", Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_ID_SHARE,
                            Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_NORMAL);
    }

    /// <summary>
    /// GoalCount is a float, so integer goals such as 5000 are stored as floats. The achievement id
    /// and type are copied as given.
    /// </summary>
    public void SetMissionInfo(int _index, int _type, float _goalcount, string _missionname, string _missiondescription,
                                    string _achievementid, int _achievementtype)
    {
        MissionBalanceInfo t_info = new MissionBalanceInfo();
        t_info.Index = _index;
        t_info.AchievementID = _achievementid;
        t_info.AchievementType = _achievementtype;
        t_info.GoalCount = _goalcount;
        t_info.MissionDescription = _missiondescription;
        t_info.MissionName = _missionname;
        t_info.Type = _type;

        SetMissionInfo(t_info);
    }


    /// <summary>
    /// Upserts by Index: a matching entry is replaced in place and keeps its position; otherwise
    /// the new entry is appended.
    /// </summary>
    public void SetMissionInfo(MissionBalanceInfo _info)
    {
        for (int i = 0; i < m_MissionList.Count; i++)
        {
            if (m_MissionList[i].Index == _info.Index)
            {
                m_MissionList[i] = _info;
                return;
            }
        }

        m_MissionList.Add(_info);
    }

    /// <summary>
    /// Linear search by Index. A miss logs a warning and returns a new default MissionBalanceInfo
    /// that is not added to the list.
    /// </summary>
    public MissionBalanceInfo GetMissionInfo(int _index)
    {
        for (int i = 0; i < m_MissionList.Count; i++)
        {
            MissionBalanceInfo data = m_MissionList[i];
            if (data.Index == _index)
            {
                return data;
            }
        }

        Debug.LogWarning("NO MissionBalanceInfo WITH: " + _index);
        return new MissionBalanceInfo();
    }

    /// <summary>
    /// Filters on Type, not Index, and returns a new list in registration order. For example, the
    /// gameplay entries 3–10 come before 25, because 25 was registered later. A type that no
    /// mission has gives an empty list.
    /// </summary>
    public List<MissionBalanceInfo> GetMissionList(int _type)
    {
        List<MissionBalanceInfo> t_ReturnList = new List<MissionBalanceInfo>();
        for (int i = 0; i < m_MissionList.Count; i++)
        {
            MissionBalanceInfo data = m_MissionList[i];
            if (data.Type == _type)
            {
                t_ReturnList.Add(data);
            }
        }

        return t_ReturnList;
    }
    #endregion


    #region Obstacle
    /// <summary>
    /// Adds six stages keyed by StartPoint in ascending order (0, 50, 100, 150, 250, 500), cycling
    /// through the two-hole, normal and move types. The second cycle uses smaller hole sizes than
    /// the first: 1.1 at 0 but 0.95 at 150. The list is not cleared first, so calling this again
    /// upserts the same six keys.
    /// </summary>
    public void InitializeObstacle()
    {
        SetObstacleBalanceInfo(0, Constant.T100_OBSTACLE_TWOHOLE, 1.1f);
        SetObstacleBalanceInfo(50, Constant.T100_OBSTACLE_NORMAL, 1.25f);
        SetObstacleBalanceInfo(100, Constant.T100_OBSTACLE_MOVE, 1.5f);
        SetObstacleBalanceInfo(150, Constant.T100_OBSTACLE_TWOHOLE, 0.95f);
        SetObstacleBalanceInfo(250, Constant.T100_OBSTACLE_NORMAL, 1f);
        SetObstacleBalanceInfo(500, Constant.T100_OBSTACLE_MOVE, 1.25f);
    }

    public void SetObstacleBalanceInfo(int _startpoint, int _obstacletype, float _holesize)
    {
        GameObstacleBalanceInfo t_info = new GameObstacleBalanceInfo();
        t_info.StartPoint = _startpoint;
        t_info.HoleSize = _holesize;
        t_info.ObstacleType = _obstacletype;

        SetObstacleBalanceInfo(t_info);
    }

    /// <summary>
    /// Upserts by StartPoint rather than by an index, so no two stages can share a start point. A
    /// later stage with the same StartPoint replaces the earlier one in place.
    /// </summary>
    public void SetObstacleBalanceInfo(GameObstacleBalanceInfo _info)
    {
        for (int i = 0; i < m_ObstacleBalanceList.Count; i++)
        {
            if(m_ObstacleBalanceList[i].StartPoint == _info.StartPoint)
            {
                m_ObstacleBalanceList[i] = _info;
                return;
            }
        }

        m_ObstacleBalanceList.Add(_info);
    }

    /// <summary>
    /// Returns the stage with the largest StartPoint not above _curpoint. For example, 120 gives
    /// the 100 stage (move, 1.5), and 600 gives the 500 stage. The search starts from the first
    /// entry and only moves to one with a larger StartPoint that is still within _curpoint. If the
    /// first entry is already above _curpoint, it is returned unchanged; with the 0 stage first, a
    /// negative _curpoint returns that stage. Index 0 is read before the loop, so an empty list
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public GameObstacleBalanceInfo GetObstacleBalanceInfo(int _curpoint)
    {
        GameObstacleBalanceInfo t_betweeninfoA = m_ObstacleBalanceList[0];
        
        for (int i = 0; i < m_ObstacleBalanceList.Count; i++)
        {
            GameObstacleBalanceInfo data = m_ObstacleBalanceList[i];

            if(data.StartPoint > t_betweeninfoA.StartPoint)
            {
                if (data.StartPoint <= _curpoint)
                {
                    t_betweeninfoA = data;
                }
            }
        }

        return t_betweeninfoA;
    }
    #endregion
}
