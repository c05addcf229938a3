using UnityEngine;

/// <summary>
/// 사운드 매니져: BGM 과 효과음, 클립은 Resources 에서 로딩. 씬이 바뀌어도 유지된다.
/// </summary>
public class AudioManager : MonoBehaviour
{
    // 효과음 리소스 경로
    public const string SOUND_CLICK = "Sound/Click";
    public const string SOUND_SCORE = "Sound/Score";
    public const string SOUND_SIZEUP = "Sound/SizeUp";
    public const string SOUND_SIZEDOWN = "Sound/SizeDown";
    public const string SOUND_SPEEDUP = "Sound/SpeedUp";
    public const string SOUND_SPEEDDOWN = "Sound/SpeedDown";
    public const string SOUND_GAMEOVER = "Sound/GameOver";

    /// <summary>
    /// Starts null. Awake, the Instance getter and OnDestroy set and clear it.
    /// </summary>
    private static AudioManager instance;

    protected AudioSource m_BGMSource;
    protected AudioSource m_SoundSource;
    protected string m_BGMPath;

    public static AudioManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Reuses any AudioManager already in the scene before creating a new
                // "AudioManager" object.
                instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
            }
            if (instance == null)
            {
                GameObject go = new GameObject("AudioManager");
                instance = go.AddComponent<AudioManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        // The first instance to wake keeps the slot. A later one does not replace it, but it still
        // survives scene loads and gets its own two sources.
        if (instance == null)
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);

        // The first source loops the background music; the second plays one effect at a time.
        m_BGMSource = gameObject.AddComponent<AudioSource>();
        m_BGMSource.loop = true;
        m_SoundSource = gameObject.AddComponent<AudioSource>();
    }

    void OnDestroy()
    {
        // Clearing this lets the next Instance call find or create a new manager.
        if (instance == this)
            instance = null;
    }

    public bool SoundFlag
    {
        get { return UserDataManager.Instance.SoundFlag; }
    }

    /// <summary>
    /// 사운드 on/off 저장, BGM 음소거
    /// </summary>
    public void SetSound(bool _flag)
    {
        UserDataManager.Instance.SoundFlag = _flag;
        m_BGMSource.mute = !_flag;
        // The setting is saved right away, not at shutdown.
        UserDataManager.Instance.SaveUserData();
    }

    public void PlayClickSound()
    {
        PlaySound(SOUND_CLICK);
    }

    /// <summary>
    /// 테마 BGM (같은 BGM 이 이미 나오고 있으면 그대로 둔다)
    /// </summary>
    public void PlayBGM(string _path)
    {
        // Mute is refreshed even when the same music is already playing, so a changed sound flag
        // takes effect.
        m_BGMSource.mute = !SoundFlag;
        if (m_BGMPath == _path && m_BGMSource.isPlaying)
            return;

        m_BGMPath = _path;
        // Loads with as, so a missing path or a non-clip asset leaves the clip null.
        m_BGMSource.clip = Resources.Load(_path) as AudioClip;
        m_BGMSource.Play();
    }

    /// <summary>
    /// 효과음 (사운드가 켜져 있을 때만)
    /// </summary>
    public void PlaySound(string _path)
    {
        // Effects are skipped rather than muted when sound is off, because the flag is checked on
        // every call.
        if (!SoundFlag)
            return;

        m_SoundSource.clip = Resources.Load(_path) as AudioClip;
        m_SoundSource.Play();
    }
}
