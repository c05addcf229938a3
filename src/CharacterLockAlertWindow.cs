/*
 * NGUI popup that explains why a character is locked, showing the description of the mission that
 * unlocks it. It closes through the close button or escape.
 */
using UnityEngine;

public class CharacterLockAlertWindow : MonoBehaviour
{
    public UISprite m_BackgroundSprite;
    public UILabel m_ContentLabel;

    public void ShowUI(int _index)
    {
        // Indices of 0 or less skip both balance lookups and show the no-character text instead.
        if (_index > 0)
        {
            GameCharacterBalanceInfo _characterinfo = GameBalanceDataManager.Instance.GetCharacterInfo(_index);
            MissionBalanceInfo _missioninfo = GameBalanceDataManager.Instance.GetMissionInfo(_characterinfo.UnlockMission);
            m_ContentLabel.text = "CLEAR MISSION" + "\n\n" + "\"" + _missioninfo.MissionDescription + "\"";
        }
        else
        {
            m_ContentLabel.text = "NO CHARACTER AVAILABLE";
        }
        NGUITools.SetActive(this.gameObject, true);
    }

    /// <summary>
    /// Returns true only when the window was open and this call closed it, so the caller can tell
    /// the key was consumed.
    /// </summary>
    public bool OnEscapePress()
    {
        if (NGUITools.GetActive(this.gameObject))
        {
            HideUI();
            return true;
        }
        return false;
    }

    public void HideUI()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    public void OnClickClose()
    {
        AudioManager.Instance.PlayClickSound();
        HideUI();
    }
}
