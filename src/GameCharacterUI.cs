/*
 * Runs the character selection screen: three theme panels in a CustomScrollView, tab sprites
 * marking the current page, and arrows to step between pages. Update polls the scroll view each
 * frame but redraws the tabs and arrows only when its CurItemIndex changes. The arrow buttons step
 * from the last index seen.
 */
using UnityEngine;

public class GameCharacterUI : MonoBehaviour
{
    public CharacterLockAlertWindow m_LockAlertWindow;

    public GameThemeUI m_SupplyTheme;
    public GameThemeUI m_ChristmasTheme;
    public GameThemeUI m_AnimalTheme;

    public CustomScrollView m_ScrollView;

    public UISprite m_SupplySprite;
    public UISprite m_ChristmasSprite;
    public UISprite m_AnimalSprite;

    public GameObject m_LeftArrow;
    public GameObject m_RightArrow;

    /// <summary>
    /// Holds the last CurItemIndex seen by CheckCategoryUI. Starting at -1 forces the first Update
    /// to draw the tabs and arrows whatever page is showing.
    /// </summary>
    protected int PrevCategoryIndex = -1;

    /// <summary>
    /// Returns true when the key press was used. An open lock alert closes first; otherwise an
    /// active screen goes back to the main UI. Returns false when the screen is hidden.
    /// </summary>
    public bool OnEscapePress()
    {
        if(m_LockAlertWindow.OnEscapePress())
        {
            return true;
        }

        if (NGUITools.GetActive(gameObject))
        {
            OnClickBackButton();
            return true;
        }

        return false;
    }

    void Update()
    {
        CheckCategoryUI();
    }

    public void ShowUI()
    {
        NGUITools.SetActive(gameObject, true);
        UpdateUI();
    }

    public void HideUI()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void UpdateUI()
    {
        m_SupplyTheme.UpdateUI();
        m_ChristmasTheme.UpdateUI();
        m_AnimalTheme.UpdateUI();
    }

    /// <summary>
    /// Pages 0, 1 and 2 are supply, Christmas and animal. The current page's tab gets its own
    /// sprite, the others get a grey dot, and MakePixelPerfect resizes each sprite to its new
    /// image. Both arrows are switched on, then the left one is hidden on page 0 and the right one
    /// on page 2. Any other index leaves the tab sprites unchanged and both arrows shown.
    /// </summary>
    public void CheckCategoryUI()
    {
        if(PrevCategoryIndex != m_ScrollView.CurItemIndex)
        {
            PrevCategoryIndex = m_ScrollView.CurItemIndex; 

            if(m_ScrollView.CurItemIndex == 0)
            {
                m_SupplySprite.spriteName = "ui_tap_them1";
                m_ChristmasSprite.spriteName = "ui_dot_grey";
                m_AnimalSprite.spriteName = "ui_dot_grey";

                m_SupplySprite.MakePixelPerfect();
                m_ChristmasSprite.MakePixelPerfect();
                m_AnimalSprite.MakePixelPerfect();
            }
            else if(m_ScrollView.CurItemIndex == 1)
            {
                m_ChristmasSprite.spriteName = "ui_tap_them2";
                m_SupplySprite.spriteName = "ui_dot_grey";
                m_AnimalSprite.spriteName = "ui_dot_grey";

                m_SupplySprite.MakePixelPerfect();
                m_ChristmasSprite.MakePixelPerfect();
                m_AnimalSprite.MakePixelPerfect();
            }
            else if(m_ScrollView.CurItemIndex == 2)
            {
                m_AnimalSprite.spriteName = "ui_tap_them3";
                m_SupplySprite.spriteName = "ui_dot_grey";
                m_ChristmasSprite.spriteName = "ui_dot_grey";
                
                m_SupplySprite.MakePixelPerfect();
                m_ChristmasSprite.MakePixelPerfect();
                m_AnimalSprite.MakePixelPerfect();
            }

            NGUITools.SetActive(m_LeftArrow.gameObject, true);
            NGUITools.SetActive(m_RightArrow.gameObject, true);

            if (PrevCategoryIndex == 0)
            {
                NGUITools.SetActive(m_LeftArrow.gameObject, false);
            }
            else if (PrevCategoryIndex == 2)
            {
                NGUITools.SetActive(m_RightArrow.gameObject, false);
            }
        }
    }

    public void OnClickBackButton()
    {
        AudioManager.Instance.PlayClickSound();
        GameUIManager.Instance.ShowMainUI(); 
    }

    public void OnClickSupplyTap()
    {
        m_ScrollView.ScrollTo(0); 
    }

    public void OnClickChristmasTap()
    {
        m_ScrollView.ScrollTo(1);     
    }

    public void OnClickAnimalTap()
    {
        m_ScrollView.ScrollTo(2);     
    }

    /// <summary>
    /// Steps from PrevCategoryIndex clamped to pages 0–2, so on page 0 this scrolls to 0 again.
    /// Before the first Update, the starting -1 also clamps to 0.
    /// </summary>
    public void OnClickLeftArrow()
    {
        m_ScrollView.ScrollTo(Mathf.Clamp(PrevCategoryIndex - 1, 0, 2)); 
    }

    public void OnClickRightArrow()
    {
        // On page 2 the clamp keeps the target at 2. Before the first Update, -1 + 1 gives 0.
        m_ScrollView.ScrollTo(Mathf.Clamp(PrevCategoryIndex + 1, 0, 2));
    }
}
