/*
 * Drives one character slot: UpdateUI picks the sprites for the slot's Index, and OnClickCurButton
 * either equips the character or opens the lock alert. Both decide lock state the same way, from
 * the balance entry's UnlockMission and the user's mission progress. When the character is free,
 * both write Unlocked = true back into user data.
 */
using UnityEngine;

public class GameCharacterButton : MonoBehaviour
{
    public int Index;
    public UISprite m_CharacterSprite;
    public UISprite m_BgSprite;

    /// <summary>
    /// Index 0 marks an empty slot and skips all lookups. Otherwise a character is open when its
    /// UnlockMission is 0 or that mission is unlocked in user data. The stored character Unlocked
    /// flag is never read here, and a locked result never clears it. For example, character 5 keeps
    /// its lock sprites until mission 17 is unlocked.
    /// </summary>
    public void UpdateUI(int _index)
    {
        Index = _index;

        if (Index != 0)
        {
            GameCharacterUserInfo t_UserData = UserDataManager.Instance.GetCharacterInfo(Index);
            GameCharacterBalanceInfo t_Data = GameBalanceDataManager.Instance.GetCharacterInfo(Index);

            bool t_locked = true;
            if (t_Data.UnlockMission != 0)
            {
                if (UserDataManager.Instance.GetMissionUserInfo(t_Data.UnlockMission).Unlocked)
                {
                    t_UserData.Unlocked = true;
                    t_locked = false;

                    UserDataManager.Instance.SetCharacterUserInfo(t_UserData);
                }
            }
            else
            {
                t_locked = false;
                t_UserData.Unlocked = true;
                UserDataManager.Instance.SetCharacterUserInfo(t_UserData);
            }


            if (!t_locked)
            {
                m_CharacterSprite.spriteName = ImageResourceManager.Instance.GetCharacterSpriteName(Index);
                m_BgSprite.spriteName = ImageResourceManager.Instance.GetCharacterBGSpriteName(Index);
            }
            else
            {
                m_CharacterSprite.spriteName = ImageResourceManager.Instance.GetCharacterLockSpriteName(Index);
                m_BgSprite.spriteName = ImageResourceManager.Instance.GetCharacterBGLockSpriteName();
            }
        }
        else
        {
            m_CharacterSprite.spriteName = ImageResourceManager.Instance.GetCharacterNoneSpriteName(); 
            m_BgSprite.spriteName = ImageResourceManager.Instance.GetCharacterBGLockSpriteName();
        }
    }

    public void OnClickCurButton()
    {
        AudioManager.Instance.PlayClickSound();

        // The lookups and the unlock write-back run before the Index check, so clicking an empty
        // slot still runs them for index 0 but does nothing after that. An open character is
        // equipped and the UI refreshed before SaveUserData persists the change.
        GameCharacterUserInfo t_UserData = UserDataManager.Instance.GetCharacterInfo(Index);
        GameCharacterBalanceInfo t_Data = GameBalanceDataManager.Instance.GetCharacterInfo(Index);

        bool t_locked = true;
        if (t_Data.UnlockMission != 0)
        {
            if (UserDataManager.Instance.GetMissionUserInfo(t_Data.UnlockMission).Unlocked)
            {
                t_UserData.Unlocked = true;
                t_locked = false;

                UserDataManager.Instance.SetCharacterUserInfo(t_UserData);
            }
        }
        else
        {
            t_locked = false;
            t_UserData.Unlocked = true;
            UserDataManager.Instance.SetCharacterUserInfo(t_UserData);
        }

        if (Index != 0)
        {
            if(!t_locked)
            {
                UserDataManager.Instance.EquipCharacter(t_UserData);
                // update ui
                GameUIManager.Instance.ShowMainUI();
                GameUIManager.Instance.UpdateCharacterAndTheme();
                UserDataManager.Instance.SaveUserData();
            }
            else
            {
                GameUIManager.Instance.m_CharacterUI.m_LockAlertWindow.ShowUI(Index);
            }
        }
    }


}
