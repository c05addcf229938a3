/*
 * Switches the Main scene between its main, character and how-to screens and applies the equipped
 * character's look. Each Show method hides the other screens before showing its own, and the
 * character preview is visible only with the main screen.
 */
using UnityEngine;

/// <summary>
/// Main 씬 UI 매니져: 화면 전환, 캐릭터 미리보기와 테마, 뒤로가기 처리
/// </summary>
public class GameUIManager : MonoBehaviour
{
    public static GameUIManager Instance;

    public GameMainUI m_MainUI;
    public GameCharacterUI m_CharacterUI;
    public HowToUIManager m_HowToUI;
    public ExitPopUpView m_ExitPopUpView;
    public CharacterAnimationManager m_CharacterAnimationManager;
    public Camera m_Camera;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Update()
    {
        // 열려 있는 창부터 차례로 닫고, 아무도 처리하지 않으면 종료 팝업
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The && chain stops at the first view whose OnEscapePress returns true, in the order
            // exit popup, character, how-to, main. The exit popup opens only when none of them
            // handles the key.
            if (!m_ExitPopUpView.OnEscapePress() && !m_CharacterUI.OnEscapePress()
                && !m_HowToUI.OnEscapePress() && !m_MainUI.OnEscapePress())
            {
                m_ExitPopUpView.ShowUI();
            }
        }
    }

    public void ShowMainUI()
    {
        m_CharacterUI.HideUI();
        m_HowToUI.HideUI();
        m_MainUI.ShowUI();
        m_CharacterAnimationManager.ShowUI();
    }

    public void ShowCharacterUI()
    {
        m_MainUI.HideUI();
        m_HowToUI.HideUI();
        m_CharacterAnimationManager.HideUI();
        m_CharacterUI.ShowUI();
    }

    public void ShowHowToUI()
    {
        m_MainUI.HideUI();
        m_CharacterUI.HideUI();
        m_CharacterAnimationManager.HideUI();
        m_HowToUI.ShowUI();
    }

    /// <summary>
    /// 장착한 캐릭터의 미리보기와 테마 (배경색, BGM)
    /// </summary>
    public void UpdateCharacterAndTheme()
    {
        int t_index = UserDataManager.Instance.GetEquipCharacterInfo().Index;
        m_CharacterAnimationManager.InitCharacter(t_index);

        // The theme follows the equipped character, so equipping another character also changes
        // the background colour and the music.
        int t_theme = GameBalanceDataManager.Instance.GetCharacterInfo(t_index).ThemeIndex;
        GameThemeBalanceInfo t_info = GameBalanceDataManager.Instance.GetThemeInfo(t_theme);
        m_Camera.backgroundColor = t_info.BackgroundColor;
        AudioManager.Instance.PlayBGM(t_info.BGM);
    }
}
