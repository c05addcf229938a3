/*
 * Shows and hides an NGUI confirmation popup that quits the application on OK and closes on No;
 * OnEscapePress closes it and returns true only when it was open.
 */
using UnityEngine;

public class ExitPopUpView : MonoBehaviour
{
    public UISprite m_BackgroundSprite;
    public UILabel m_ContentLabel;

    public GameObject m_OkButton;
    public GameObject m_NoButton;

    public void ShowUI()
    {
        NGUITools.SetActive(gameObject, true);
    }

    public bool OnEscapePress()
    {
        if(NGUITools.GetActive(gameObject))
        {
            HideUI();
            return true;
        }

        return false;
    }

    public void HideUI()
    {
        NGUITools.SetActive(gameObject, false);
    }
    
    public void OnClickOk()
    {
        Application.Quit();
    }

    public void OnClickNo()
    {
        HideUI();
    }
}
