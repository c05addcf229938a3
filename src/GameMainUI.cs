/*
 * Drives the title screen. It hides every button, starts the Google Play Games manager and
 * subscribes to its sign-in and user-data events. It then shows either the signed-in layout, with
 * achievement and leaderboard buttons, or the sign-in layout, with a sign-in button. Sign-in
 * results arrive later through SignInDelegate, which switches the layout and requests user data
 * and achievements; LoadUserDataDelegate then refreshes missions. UpdateMission grants date-based
 * missions, recomputes character locks and saves user data, while button handlers play a click
 * sound and forward to the audio, ad, Play Games or UI managers.
 */
using UnityEngine;
/// <summary>
/// Main UI 매니져
/// </summary>
public class GameMainUI : MonoBehaviour
{
    //버튼들
    public GameObject m_TitleObject;
    public GameObject m_SoundObject;
    public GameObject m_PlayButton;
    public GameObject m_SignInButton;
    public GameObject m_ShowLeaderBoardButton;
    public GameObject m_ShowAcheivementButton;
    public GameObject m_HowToPlayButton;
    public GameObject m_CharacterShopButton;
    //사운드 이미지
    public UISprite m_SoundSprite;

    // Use this for initialization
    void Start()
    {
        Init();
    }

	// Update is called once per frame
	void Update () 
	{
    }

    void OnDestroy()
    {
        // The null check guards teardown when the manager singleton is already gone; unsubscribing
        // stops the manager from calling back into this destroyed component.
        if (PRISAVEXGooglePlayGamesManager.Instance != null)
        {
            PRISAVEXGooglePlayGamesManager.Instance.SignInEvent -= this.SignInDelegate;
            PRISAVEXGooglePlayGamesManager.Instance.LoadUserDataEvent -= this.LoadUserDataDelegate;    // 데이터 로딩 콜백 등록 해제
        }
    }

    /// <summary>
    /// 초기화 
    /// </summary>
    public void Init()
    {
        // 전부 가리기
        DisableAllButton();

        // The manager is initialised before its events are hooked and before Authenticated or
        // SignIn are called below.
        PRISAVEXGooglePlayGamesManager.Instance.Init(true);

        PRISAVEXGooglePlayGamesManager.Instance.SignInEvent += this.SignInDelegate;
        PRISAVEXGooglePlayGamesManager.Instance.LoadUserDataEvent += this.LoadUserDataDelegate;    // 데이터 로딩 콜백 등록

        Debug.Log("GOOGLE PLAY LOGIN: " + UserDataManager.Instance.CheckGooglePlayLogin);

        // 로그인한 상태인지
        if (UserDataManager.Instance.CheckGooglePlayLogin == 0)
        {
            // Reached only when the stored flag is 0. An unauthenticated user triggers SignIn,
            // whose result comes back through SignInDelegate, so this path shows no layout yet; an
            // already authenticated user gets the signed-in layout at once.
            if (!PRISAVEXGooglePlayGamesManager.Instance.Authenticated())
            {
                PRISAVEXGooglePlayGamesManager.Instance.SignIn();
            }
            else
            {
                // 로그인이 되있으면
                UpdateMission();
                ShowSignedInUI();
            }
        }
        // 로그인 실패한 경우
        else
        {
            // Any nonzero stored flag skips automatic sign-in: missions are refreshed against
            // local data and the sign-in button is shown.
            UpdateMission();
            //Main UI 내부에서
            ShowSignInUI();
        }

        // UI 갱신
        UpdateUI();
    }
    /// <summary>
    /// 뒤로가기 버튼
    /// </summary>
    public bool OnEscapePress()
    {
        return false;
    }
    /// <summary>
    /// UI 적용
    /// </summary>
    public void UpdateUI()
    {
        // 이미지 재설정
        GameCharacterUserInfo selectedCharacter = UserDataManager.Instance.GetEquipCharacterInfo();
        // The sprite name is chosen from the current sound flag, so the icon matches the on/off
        // state.
        m_SoundSprite.spriteName = ImageResourceManager.Instance.GetSoundUI(AudioManager.Instance.SoundFlag);
    }


    public void ShowUI()
    {
        NGUITools.SetActive(gameObject, true);
        // ShowUI re-runs UpdateUI so the sound icon reflects changes made while the panel was
        // hidden.
        UpdateUI();
    }

    public void HideUI()
    {
        NGUITools.SetActive(gameObject, false);
    }

    protected void SignInDelegate(bool _success)
    {
        Debug.Log("main Sign in delegate: " + _success);
        // On success, user data and achievements are requested, and missions are refreshed later
        // in LoadUserDataDelegate once the data arrives. On failure, missions are refreshed
        // immediately.
        if (_success)
        {
            ShowSignedInUI();

            UserDataManager.Instance.GooglePlayLoginSuccess();
            // 데이터를 로딩한다.
            PRISAVEXGooglePlayGamesManager.Instance.LoadUserData();
            PRISAVEXGooglePlayGamesManager.Instance.LoadAchievement();


        }
        else
        {
            ShowSignInUI();

            UserDataManager.Instance.GooglePlayLoginFailed();
            UpdateMission();
        }
    }

    /// <summary>
    /// 다 끄기
    /// </summary>
    public void DisableAllButton()
    {
        // Every layout method calls this first and then re-enables its own subset; the shop button
        // is toggled through NGUITools.SetActive, unlike the others.
        m_TitleObject.gameObject.SetActive(false);
        m_SoundObject.gameObject.SetActive(false);
        m_HowToPlayButton.gameObject.SetActive(false);
        m_PlayButton.gameObject.SetActive(false);
        m_SignInButton.gameObject.SetActive(false);
        m_ShowLeaderBoardButton.gameObject.SetActive(false);
        m_ShowAcheivementButton.gameObject.SetActive(false);
        NGUITools.SetActive(m_CharacterShopButton.gameObject, false);

    }
    /// <summary>
    /// Sign In Button UI
    /// </summary>
    public void ShowSignInUI()
    {
        //끄기 
        DisableAllButton();
        //로그인 UI일때
        m_TitleObject.gameObject.SetActive(true);
        m_SoundObject.gameObject.SetActive(true);
        m_HowToPlayButton.gameObject.SetActive(true);
        m_PlayButton.gameObject.SetActive(true);
        // This layout differs from ShowSignedInUI only in showing the sign-in button in place of
        // the achievement and leaderboard buttons.
        m_SignInButton.gameObject.SetActive(true);
        NGUITools.SetActive(m_CharacterShopButton.gameObject,true);

        // 만약 현재 선택한 캐릭터에 해당하는 theme ui 가 떠 있는 상황이라면
        GameUIManager.Instance.UpdateCharacterAndTheme();
    }

    /// <summary>
    /// Sign Out Button On
    /// </summary>
    public void ShowSignedInUI()
    {
        //끄기
        DisableAllButton();
        
        //로그인이 된 상태 일때 사인인버튼 삭제
        m_TitleObject.gameObject.SetActive(true);
        m_SoundObject.gameObject.SetActive(true);
        m_HowToPlayButton.gameObject.SetActive(true);
        m_PlayButton.gameObject.SetActive(true);
        m_ShowAcheivementButton.gameObject.SetActive(true);
        m_ShowLeaderBoardButton.gameObject.SetActive(true);
        NGUITools.SetActive(m_CharacterShopButton.gameObject,true);

        // 만약 현재 선택한 캐릭터에 해당하는 theme ui 가 떠 있는 상황이라면
        GameUIManager.Instance.UpdateCharacterAndTheme();
    }
    
    /// <summary>
    /// Runs whether or not the load succeeded, because the flag is not read.
    /// </summary>
    public void LoadUserDataDelegate(bool _success)
    {
        UpdateMission();
    }

    public void UpdateMission()
    {
        // Uses local device time, so the holiday missions follow the device clock. Example: on 24
        // December only the eve mission is set to 1. On any date other than 24 or 25 December
        // neither mission is set, but lock states are still recomputed and saved.
        System.DateTime now = System.DateTime.Now;

        // 크리스마스 미션
        if (now.Month == 12 && now.Day == 25)
        {
            // 12월 25일에 XMAS 미션 완료
            GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_XMAS, 1f);            
        }
        // 크리스마스 이브 미션
        else if(now.Month == 12 && now.Day == 24)
        {
            // 12월 24일에 크리스마스 이브 미션 완료
            GameMissionDataManager.Instance.SetMissionData(Constant.T100_MISSION_TYPE_XMASEVE, 1f);            
        }
        
        // 미션을 토대로 캐릭터 잠금 해제 갱신
        GameMissionDataManager.Instance.UpdateCharacterLockState();
        UserDataManager.Instance.SaveUserData();                
    }

    public void OnClickPlayButton()
    {
        AudioManager.Instance.PlayClickSound();
        // The banner is hidden before switching to the play scene.
        PRISAVEX_AdmobManager.Instance.HideBanner();
        Application.LoadLevel(Constant.SCENE_Play);
    }

    public void OnClickSignInButton()
    {
        AudioManager.Instance.PlayClickSound();
        PRISAVEXGooglePlayGamesManager.Instance.SignIn();
    }

    public void OnClickShowLeaderBoard()
    {
        AudioManager.Instance.PlayClickSound();
        PRISAVEXGooglePlayGamesManager.Instance.ShowLeaderBoard(Constant.T100_GOOGLEPLAYGAMES_LEADERBOARD_DEFAULT_ID);
    }

    public void OnClickShowAchievement()
    {
        AudioManager.Instance.PlayClickSound();
        PRISAVEXGooglePlayGamesManager.Instance.ShowAchievementUI();        
    }

    public void OnClickCharacterUI()
    {
        AudioManager.Instance.PlayClickSound();
        GameUIManager.Instance.ShowCharacterUI();
    }

    public void OnClickShop()
    {
        AudioManager.Instance.PlayClickSound();
    }

    public void OnClickHowToPlay()
    {
        AudioManager.Instance.PlayClickSound();
        GameUIManager.Instance.ShowHowToUI();
    }

    /// <summary>
    /// Toggles the sound flag and then reads it back for the icon, so the sprite follows whatever
    /// SetSound stored.
    /// </summary>
    public void OnClickSoundButton()
    {
        // 사운드 처리
        AudioManager.Instance.SetSound(!AudioManager.Instance.SoundFlag);

        // 이미지 재설정
        m_SoundSprite.spriteName = ImageResourceManager.Instance.GetSoundUI(AudioManager.Instance.SoundFlag);
    }
}
