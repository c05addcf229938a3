/*
 * Builds the menu scene. It registers the shared sounds and character prefabs, then creates the
 * camera, GameUIManager and CharacterAnimationManager, and wires every panel's fields onto them.
 * Each panel is built under GameUIManager: the main screen, a character screen with three theme
 * pages of nine buttons in a scroll view, a how-to guide of three pages, and an exit popup. All
 * panels except the main screen end up inactive. A button stores a target object and a function
 * name, and a click calls that function on the target.
 */
using UnityEngine;

// Scene 1: the menu. Main screen, character screen (3 pages of 9 slots), how-to guide, exit popup, the
// character fly-by preview, and the character prefabs and sounds the menu loads from Resources.
public static class MainScene
{
    public static void Build()
    {
        // Shared assets are registered before any object of this scene exists.
        SceneKit.GameAssets();

        SceneKit.Make("InitManager").AddComponent<InitManager>();
        // An orthographic camera with half height 5, pulled back to z = -10.
        Camera cam = SceneKit.Cam("Camera", 5f);
        cam.transform.position = new Vector3(0f, 0f, -10f);

        GameObject mgrGo = SceneKit.Make("GameUIManager");
        GameUIManager mgr = mgrGo.AddComponent<GameUIManager>();
        mgr.m_Camera = cam;

        GameObject animGo = SceneKit.Make("CharacterAnimationManager");
        CharacterAnimationManager anim = animGo.AddComponent<CharacterAnimationManager>();
        anim.m_TargetCamera = cam;
        anim.m_TargetYPos = 1f;
        // The pivot is a child of the animation manager's own object.
        anim.m_CharacterPivot = SceneKit.Make("CharacterPivot", animGo).transform;
        mgr.m_CharacterAnimationManager = anim;

        // Main screen
        GameObject mainGo = SceneKit.Make("GameMainUI", mgrGo);
        // The chained assignment stores the component both locally and on the manager.
        GameMainUI main = mgr.m_MainUI = mainGo.AddComponent<GameMainUI>();
        main.m_TitleObject = SceneKit.Sprite("Title", mainGo, "title", new Vector3(0f, 150f, 0f)).gameObject;
        // Uses SceneKit.Button directly to keep the UISprite, because Btn returns only the
        // GameObject.
        main.m_SoundSprite = SceneKit.Button("SoundButton", mainGo, mainGo, "OnClickSoundButton", new Vector3(380f, 200f, 0f)).GetComponent<UISprite>();
        main.m_SoundObject = main.m_SoundSprite.gameObject;
        main.m_PlayButton = Btn("PlayButton", mainGo, mainGo, "OnClickPlayButton", 0, -100);
        main.m_SignInButton = Btn("SignInButton", mainGo, mainGo, "OnClickSignInButton", -300, -200);
        main.m_ShowLeaderBoardButton = Btn("LeaderBoardButton", mainGo, mainGo, "OnClickShowLeaderBoard", -300, -200);
        main.m_ShowAcheivementButton = Btn("AchievementButton", mainGo, mainGo, "OnClickShowAchievement", -200, -200);
        main.m_HowToPlayButton = Btn("HowToPlayButton", mainGo, mainGo, "OnClickHowToPlay", 300, -200);
        main.m_CharacterShopButton = Btn("CharacterButton", mainGo, mainGo, "OnClickCharacterUI", 200, -200);

        // Character screen
        GameObject charGo = SceneKit.Make("GameCharacterUI", mgrGo);
        GameCharacterUI chars = mgr.m_CharacterUI = charGo.AddComponent<GameCharacterUI>();
        chars.m_ScrollView = Scroll("CharacterScrollView", charGo);
        string[] themes = { "Supply", "Christmas", "Animal" };
        UISprite[] tabs = new UISprite[3];
        GameThemeUI[] pages = new GameThemeUI[3];
        for (int p = 0; p < 3; p++)
        {
            // For p = 1 this gives "ChristmasTab" calling "OnClickChristmasTap", and tabs sit at x
            // = -100, 0, 100.
            tabs[p] = Btn(themes[p] + "Tab", charGo, charGo, "OnClick" + themes[p] + "Tap", -100 + p * 100, 180).GetComponent<UISprite>();
            // Pages go into the scroll content at x = 0, 854 and 1708.
            pages[p] = SceneKit.Child<GameThemeUI>(themes[p] + "Page", chars.m_ScrollView.m_Content.gameObject, new Vector3(p * 854f, 0f, 0f));
            // Categories are numbered from 1: Supply 1, Christmas 2, Animal 3.
            pages[p].m_Type = (Constant.T100_CATEGORY_TYPE)(p + 1);
            for (int i = 0; i < 9; i++)
            {
                // Lays out a 3×3 grid: i = 4 ("Supply5" on page 0) lands at (0, 0), and i = 8 at
                // (150, -120).
                GameObject b = Btn(themes[p] + (i + 1), pages[p].gameObject, null, "OnClickCurButton", -150 + i % 3 * 150, 120 - i / 3 * 120);
                // The target is set afterwards because the button object does not exist yet when
                // the call is made. OnClickCurButton then reaches the GameCharacterButton added to
                // that same object.
                b.GetComponent<UIButton>().target = b;
                GameCharacterButton cb = b.AddComponent<GameCharacterButton>();
                cb.m_BgSprite = b.GetComponent<UISprite>();
                // The icon starts with an empty sprite name.
                cb.m_CharacterSprite = SceneKit.Sprite("Icon", b, "");
                pages[p].m_CharacterList.Add(cb);
            }
        }
        chars.m_SupplySprite = tabs[0]; chars.m_ChristmasSprite = tabs[1]; chars.m_AnimalSprite = tabs[2];
        chars.m_SupplyTheme = pages[0]; chars.m_ChristmasTheme = pages[1]; chars.m_AnimalTheme = pages[2];
        chars.m_LeftArrow = Btn("CharLeftArrow", charGo, charGo, "OnClickLeftArrow", -380, 0);
        chars.m_RightArrow = Btn("CharRightArrow", charGo, charGo, "OnClickRightArrow", 380, 0);
        Btn("CharBackButton", charGo, charGo, "OnClickBackButton", -380, 200);

        // The lock alert lives under the character screen, and both start hidden.
        GameObject lockGo = SceneKit.Make("CharacterLockAlertWindow", charGo);
        CharacterLockAlertWindow alert = chars.m_LockAlertWindow = lockGo.AddComponent<CharacterLockAlertWindow>();
        alert.m_BackgroundSprite = SceneKit.Sprite("LockAlertBg", lockGo, "popup_bg");
        alert.m_ContentLabel = SceneKit.Label("LockAlertLabel", lockGo, "");
        Btn("LockCloseButton", lockGo, lockGo, "OnClickClose", 0, -100);
        lockGo.SetActive(false);
        charGo.SetActive(false);

        // How-to guide
        GameObject howGo = SceneKit.Make("HowToUIManager", mgrGo);
        HowToUIManager how = mgr.m_HowToUI = howGo.AddComponent<HowToUIManager>();
        how.m_ScrollView = Scroll("HowToScrollView", howGo);
        how.m_Sprites = new UISprite[3];
        for (int p = 0; p < 3; p++)
        {
            SceneKit.Sprite("HowToPage" + (p + 1), how.m_ScrollView.m_Content.gameObject, "howto_" + (p + 1), new Vector3(p * 854f, 0f, 0f));
            // Builds one page-indicator dot per page, at x = -30, 0 and 30.
            how.m_Sprites[p] = SceneKit.Sprite("Dot" + (p + 1), howGo, "ui_dot_grey", new Vector3(-30 + p * 30, -200f, 0f));
            // Tip buttons call OnClickTip1 to OnClickTip3 on the guide.
            Btn("Tip" + (p + 1), howGo, howGo, "OnClickTip" + (p + 1), -100 + p * 100, 180);
        }
        how.m_LeftArrow = Btn("HowToLeftArrow", howGo, howGo, "OnClickLeftArrow", -380, 0);
        how.m_RightArrow = Btn("HowToRightArrow", howGo, howGo, "OnClickRightArrow", 380, 0);
        Btn("HowToCloseButton", howGo, howGo, "OnClickCloseButton", 380, 200);
        howGo.SetActive(false);

        // Exit popup
        GameObject exitGo = SceneKit.Make("ExitPopUpView", mgrGo);
        ExitPopUpView exit = mgr.m_ExitPopUpView = exitGo.AddComponent<ExitPopUpView>();
        exit.m_BackgroundSprite = SceneKit.Sprite("ExitBg", exitGo, "popup_bg");
        exit.m_ContentLabel = SceneKit.Label("ExitLabel", exitGo, "QUIT?");
        exit.m_OkButton = Btn("ExitOkButton", exitGo, exitGo, "OnClickOk", -80, -60);
        exit.m_NoButton = Btn("ExitNoButton", exitGo, exitGo, "OnClickNo", 80, -60);
        exitGo.SetActive(false);
    }

    /// <summary>
    /// Returns the GameObject because most fields filled here hold objects rather than components.
    /// </summary>
    static GameObject Btn(string _name, GameObject _parent, GameObject _target, string _function, float _x, float _y)
    {
        return SceneKit.Button(_name, _parent, _target, _function, new Vector3(_x, _y, 0f)).gameObject;
    }

    // A scroll view with its content object (pages go under the content at x = i * 854).
    static CustomScrollView Scroll(string _name, GameObject _parent)
    {
        // The content object is named after the view, for example "CharacterScrollViewContent".
        CustomScrollView view = SceneKit.Child<CustomScrollView>(_name, _parent);
        view.m_Content = SceneKit.Make(_name + "Content", view.gameObject).transform;
        return view;
    }
}
