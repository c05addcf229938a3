/*
 * Fills a fixed set of character buttons with the characters of one category from the balance
 * data, in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameThemeUI : MonoBehaviour 
{
	public Constant.T100_CATEGORY_TYPE m_Type;
    public List<GameCharacterButton> m_CharacterList = new List<GameCharacterButton>();
    

    public void UpdateUI()
    {
        // 테마 리스트에 속한 캐릭터 리스트 
        List<GameCharacterBalanceInfo> characterList = GameBalanceDataManager.Instance.GetCharacterListByCategory(m_Type);

        for (int indexI = 0; indexI < m_CharacterList.Count; indexI++)
        {
            // Example: with 3 characters and 5 buttons, buttons 0 to 2 get the character indices
            // and buttons 3 and 4 get index 0.
            if (characterList.Count > indexI)
            {
                m_CharacterList[indexI].UpdateUI(characterList[indexI].Index);
            }
            else
            {
                m_CharacterList[indexI].UpdateUI(0);
            }
        }
    }
}
