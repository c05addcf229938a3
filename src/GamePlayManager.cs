/*
 * Runs one round of the Play scene as a READY, PLAYING, GAMEOVER state machine. Start loads the
 * equipped character and its theme, and the first click starts play. From then on, Update turns
 * the button into vertical speed, while FixedUpdate moves the character, spawns obstacles on a
 * timer and ends the round when the character leaves the view. The pill methods clamp speed or
 * size and report missions, and CheckGameOver records everything once and saves.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The Play scene's game: the equipped character flies forward, a held button lifts it, obstacles
/// come from the balance table by score, and the game ends on a hit or on leaving the view.
/// </summary>
public class GamePlayManager : MonoBehaviour
{
    public enum GameState { READY, PLAYING, GAMEOVER }

    public static GamePlayManager Instance;

    public Camera m_Camera;
    public GameObject m_Character;
    public GameState m_GameState;
    public UILabel m_ScoreLabel;
    public GameObject m_ReadyObject;
    public GameObject m_GameOverObject;

    // 테마별 장애물 프리팹 (ObstacleIndex - 1)
    public GameObject[] m_NormalObstacles;
    public GameObject[] m_MoveObstacles;
    public GameObject[] m_TwoHoleObstacles;

    public int m_Score;
    public float m_ForwardSpeed = 2f;
    public float m_UpDownSpeed;

    public float MaxSize = 3f;
    public float MinSize = 0.5f;
    public float MaxXSpeed = 3f;
    public float MinXSpeed = 0.6f;
    public float m_Step = 0.5f;

    public float m_ObstacleRegenTime = 3f;
    public float m_ObstacleRegenTimer;
    public float m_SpawnDistance = 5f;

    protected GameCharacterBalanceInfo m_CharacterInfo;
    protected GameThemeBalanceInfo m_Theme;
    protected GameObject m_CharacterObject;
    protected float m_Size = 1f;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        // Clearing only when Instance still points here keeps a newer manager's reference if the
        // old one is destroyed after it.
        if (Instance == this)
            Instance = null;
    }

    void Start()
    {
        // The equipped index feeds both the balance lookups and the prefab path; for example,
        // index 3 loads Character/Character3 from Resources.
        int _index = UserDataManager.Instance.GetEquipCharacterInfo().Index;
        m_CharacterInfo = GameBalanceDataManager.Instance.GetCharacterInfo(_index);
        m_Theme = GameBalanceDataManager.Instance.GetThemeInfo(m_CharacterInfo.ThemeIndex);

        m_Camera.backgroundColor = m_Theme.BackgroundColor;
        m_ScoreLabel.color = m_Theme.ScoreColor;
        m_ScoreLabel.text = m_Score.ToString();
        AudioManager.Instance.PlayBGM(m_Theme.BGM);

        m_CharacterObject = Instantiate(Resources.Load(ImageResourceManager.Instance.GetCharacterPrefabPath(_index))) as GameObject;
        m_CharacterObject.transform.parent = m_Character.transform;
        m_CharacterObject.transform.localPosition = Vector3.zero;
        m_Size = m_Character.transform.localScale.x;

        m_GameState = GameState.READY;
        m_ReadyObject.SetActive(true);
        m_GameOverObject.SetActive(false);
    }

    void Update()
    {
        if (m_GameState == GameState.READY)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_GameState = GameState.PLAYING;
                m_ReadyObject.SetActive(false);
            }
        }
        else if (m_GameState == GameState.PLAYING)
        {
            // 누르고 있으면 위로, 떼면 아래로 (MoveDownSpeed 는 음수)
            float _add = Input.GetMouseButton(0) ? m_CharacterInfo.MoveUpSpeed : m_CharacterInfo.MoveDownSpeed;
            // The button-up speed is added whenever the button is not held, so vertical speed
            // changes every frame and stays within plus or minus MaxSpeed. For example,
            // MoveUpSpeed 10 over a 0.02 s frame adds 0.2 until 4 is reached when MaxSpeed is 4.
            m_UpDownSpeed = Mathf.Clamp(m_UpDownSpeed + _add * Time.deltaTime, -m_CharacterInfo.MaxSpeed, m_CharacterInfo.MaxSpeed);
        }
    }

    void FixedUpdate()
    {
        if (m_GameState != GameState.PLAYING)
            return;

        Vector3 _speed = new Vector3(m_ForwardSpeed, m_UpDownSpeed, 0);
        m_Character.transform.position += _speed * Time.deltaTime;
        // Pointing the child's right axis along the velocity tilts the model with its flight.
        m_CharacterObject.transform.right = _speed.normalized;

        ProcessObstacleSpawn(Time.deltaTime);

        // The bound is the orthographic half height measured from y 0, so it matches the view only
        // for a camera centred at y 0. CheckGameOver ignores repeat calls.
        if (Mathf.Abs(m_Character.transform.position.y) > m_Camera.orthographicSize)
            CheckGameOver();
    }

    private void ProcessObstacleSpawn(float _deltatime)
    {
        m_ObstacleRegenTimer += _deltatime;
        if (m_ObstacleRegenTimer <= m_ObstacleRegenTime)
            return;
        // Subtracting instead of resetting keeps the overshoot. With 3 s and 0.02 s steps, the
        // first step that passes 3 spawns, and the extra part, under 0.02, counts toward the next
        // wait.
        m_ObstacleRegenTimer -= m_ObstacleRegenTime;

        GameObstacleBalanceInfo _info = GameBalanceDataManager.Instance.GetObstacleBalanceInfo(m_Score);
        float _size = _info.HoleSize;
        // 구멍 중심은 화면 높이의 2/3 안쪽에서 뽑는다
        float _range = m_Camera.orthographicSize / 3 * 2;
        // ObstacleIndex is 1-based: theme index 1 uses element 0 of each prefab array, and each
        // array needs an entry for every theme's index.
        int _set = m_Theme.ObstacleIndex - 1;
        GameObject _obj;

        if (_info.ObstacleType == Constant.T100_OBSTACLE_TWOHOLE)
        {
            // 아래 구멍은 아래쪽 절반, 위 구멍은 그 위로 구멍 크기의 두 배 이상 (가운데 벽이 생기도록)
            float _bot = Random.Range(-_range, 0f);
            // Example: orthographicSize 6 gives range 4. With hole size 1 and a bottom of -2, the
            // top is drawn between 0 and 4.
            float _top = Random.Range(_bot + _size * 2, _range);
            _obj = Instantiate(m_TwoHoleObstacles[_set]) as GameObject;
            _obj.GetComponent<TwoHoleObstacle>().Init(_top, _bot, _size);
        }
        else
        {
            // Single holes keep two hole sizes clear of the range: range 4 and size 1 give a
            // centre between -2 and 2.
            float _length = _range - _size * 2;
            float _center = Random.Range(-_length, _length);
            if (_info.ObstacleType == Constant.T100_OBSTACLE_MOVE)
            {
                _obj = Instantiate(m_MoveObstacles[_set]) as GameObject;
                _obj.GetComponent<MoveObstacle>().Init(_center, _size);
            }
            else
            {
                _obj = Instantiate(m_NormalObstacles[_set]) as GameObject;
                _obj.GetComponent<NormalObstacle>().Init(_center, _size);
            }
        }

        // Each obstacle is placed m_SpawnDistance ahead of the character, with its root at y 0.
        _obj.transform.position = new Vector3(m_Character.transform.position.x + m_SpawnDistance, 0f, 0f);
    }

    public void PassedObstacle()
    {
        m_Score++;
        m_ScoreLabel.text = m_Score.ToString();
        AudioManager.Instance.PlaySound(AudioManager.SOUND_SCORE);
    }

    public void SpeedUp()
    {
        ChangeSpeed(m_Step, AudioManager.SOUND_SPEEDUP, Constant.T100_MISSION_TYPE_FASTPILL);
    }

    public void SpeedDown()
    {
        ChangeSpeed(-m_Step, AudioManager.SOUND_SPEEDDOWN, Constant.T100_MISSION_TYPE_SLOWPILL);
    }

    public void SizeUp()
    {
        ChangeSize(m_Step, AudioManager.SOUND_SIZEUP, Constant.T100_MISSION_TYPE_LARGEPILL);
    }

    public void SizeDown()
    {
        ChangeSize(-m_Step, AudioManager.SOUND_SIZEDOWN, Constant.T100_MISSION_TYPE_SMALLPILL);
    }

    protected void ChangeSpeed(float _add, string _sound, int _mission)
    {
        // With m_Step 0.5, a speed of 2 becomes 2.5. At MaxXSpeed 3 a further pill leaves it at 3,
        // yet the pill still counts for its missions.
        m_ForwardSpeed = Mathf.Clamp(m_ForwardSpeed + _add, MinXSpeed, MaxXSpeed);
        PillTaken(_sound, _mission);
    }

    protected void ChangeSize(float _add, string _sound, int _mission)
    {
        m_Size = Mathf.Clamp(m_Size + _add, MinSize, MaxSize);
        // The coroutine is stopped and started by name, because StopCoroutine with a string only
        // stops coroutines started with a string. A new pill cancels a running tween, and the next
        // one starts from the scale reached so far.
        StopCoroutine("IEChangeSize");
        StartCoroutine("IEChangeSize", m_Size);
        PillTaken(_sound, _mission);
    }

    protected IEnumerator IEChangeSize(float _to)
    {
        float _from = m_Character.transform.localScale.x;
        for (float _t = 0f; _t < 1f; )
        {
            // 0.25 초 동안 목표 크기로
            _t = Mathf.Min(1f, _t + Time.deltaTime * 4f);
            m_Character.transform.localScale = Vector3.one * Mathf.Lerp(_from, _to, _t);
            // Stepping on the fixed update keeps the scale change in step with the movement done
            // in FixedUpdate.
            yield return new WaitForFixedUpdate();
        }
    }

    protected void PillTaken(string _sound, int _mission)
    {
        AudioManager.Instance.PlaySound(_sound);
        GameMissionDataManager.Instance.SetMissionData(_mission, 1);
        GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_PILLTOTAL, 1);
    }

    public void CheckGameOver()
    {
        // The state check makes game over happen once per round, so stats and missions are not
        // counted twice.
        if (m_GameState != GameState.PLAYING)
            return;
        m_GameState = GameState.GAMEOVER;

        UserDataManager _user = UserDataManager.Instance;
        _user.GamePlayCount++;
        _user.TotalScore += m_Score;
        _user.MaxScore = Mathf.Max(_user.MaxScore, m_Score);

        GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_GAMEPLAY, 1);
        GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_MAXSCORE, m_Score);
        // Characters are rechecked after both missions move on and before saving, so a mission
        // completed by this game unlocks its character in the same save.
        GameMissionDataManager.Instance.UpdateCharacterLockState();

        PRISAVEXGooglePlayGamesManager.Instance.PostToLeaderBoard(m_Score, Constant.T100_GOOGLEPLAYGAMES_LEADERBOARD_DEFAULT_ID);
        // 테마 번호에 맞는 합성 텍스쳐로 캡쳐
        ScreenShotShare.Instance.CaptureScreenShot(m_Theme.Index - 1);
        // Saving comes last, so the stats, missions and character locks all land in one save.
        _user.SaveUserData();

        AudioManager.Instance.PlaySound(AudioManager.SOUND_GAMEOVER);
        m_GameOverObject.SetActive(true);
    }

    public void OnClickRetry()
    {
        AudioManager.Instance.PlayClickSound();
        Application.LoadLevel(Constant.SCENE_Play);
    }

    public void OnClickHome()
    {
        AudioManager.Instance.PlayClickSound();
        Application.LoadLevel(Constant.SCENE_Main);
    }

    public void OnClickShare()
    {
        AudioManager.Instance.PlayClickSound();
        ScreenShotShare.Instance.ShareScreenShot();
        // Sharing moves SHARE on, rechecks characters and saves at once, because it can happen
        // after the game-over save.
        GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_SHARE, 1);
        GameMissionDataManager.Instance.UpdateCharacterLockState();
        UserDataManager.Instance.SaveUserData();
    }
}
