/*
 * Mirrors the scroll view's current page on a row of dot sprites and two arrow buttons. It polls
 * every frame but redraws only when the page index changes. Tip buttons and arrows scroll to pages
 * 0 to 2, and Escape or the close button return to the main UI.
 */
using UnityEngine;

public class HowToUIManager : MonoBehaviour
{
    public UISprite[] m_Sprites;
    public CustomScrollView m_ScrollView;
    public GameObject m_LeftArrow;
    public GameObject m_RightArrow;
    /// <summary>
    /// Starts at -1, which no scroll index matches, so the first Update draws the dots and arrows.
    /// </summary>
    protected int m_CurrentTipIndex = -1;

    private void Update()
    {
        CheckUI();
    }

    public void CheckUI()
    {
        if (m_CurrentTipIndex != m_ScrollView.CurItemIndex)
        {
    	    m_CurrentTipIndex = m_ScrollView.CurItemIndex;

            for (int indexI = 0; indexI < m_Sprites.Length; indexI++)
            {
                if (indexI == m_CurrentTipIndex)
                {
	                m_Sprites[indexI].spriteName = "ui_dot_pink";
                }
                else
                {
                    m_Sprites[indexI].spriteName = "ui_dot_grey";
                }
            }

            // Both arrows are enabled first, then the one at an edge is hidden: page 0 hides the
            // left arrow, page 2 hides the right, and page 1 shows both.
            NGUITools.SetActive(m_LeftArrow.gameObject, true);
            NGUITools.SetActive(m_RightArrow.gameObject, true);

            if (m_CurrentTipIndex == 0)
            {
                NGUITools.SetActive(m_LeftArrow.gameObject, false);
            }
            else if (m_CurrentTipIndex == 2)
            {
                NGUITools.SetActive(m_RightArrow.gameObject, false);
            }
        }
    }

    public void ShowUI()
    {
        NGUITools.SetActive(gameObject, true);
    }

    public void HideUI()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public bool OnEscapePress()
    {
        // Returns true only when this panel was active and handled the key by closing itself.
        if (NGUITools.GetActive(gameObject))
        {
            OnClickCloseButton();
            return true;
        }
        return false;
    }

    public void OnClickCloseButton()
    {
        AudioManager.Instance.PlayClickSound();
        GameUIManager.Instance.ShowMainUI();
    }

    public void OnClickTip1()
    {
        m_ScrollView.ScrollTo(0);
    }

    public void OnClickTip2()
    {
        m_ScrollView.ScrollTo(1);
    }

    public void OnClickTip3()
    {
        m_ScrollView.ScrollTo(2);
    }

    public void OnClickLeftArrow()
    {
        // Clamped to 0–2, so from page 0 the left arrow scrolls to page 0 again.
        m_ScrollView.ScrollTo(Mathf.Clamp(m_CurrentTipIndex - 1, 0, 2));
    }

    public void OnClickRightArrow()
    {
        m_ScrollView.ScrollTo(Mathf.Clamp(m_CurrentTipIndex + 1, 0, 2));
    }
}
