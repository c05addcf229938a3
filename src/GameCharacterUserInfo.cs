/*
 * Holds a player's state for one character: its index and its unlocked and equipped flags, each
 * stored only as the string NextE makes from the value's text with Constant.DefalutAppName.
 * Getters return 0 or false for a null or empty field and otherwise decode with NextD and parse,
 * so a default struct reads as index 0, locked and unequipped.
 */
using UnityEngine;
using LitJson;
using System;

//기본 값 설정.
[System.Serializable]
public struct GameCharacterUserInfo
{
	string m_Index;
	public int Index{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_Index = appendstr;
			return;
		}
		
		get {
			if (m_Index == null || m_Index.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_Index, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_Unlocked;
	/// <summary>
	/// bool.ToString gives "True" or "False" and bool.Parse accepts either, so the getter relies on
	/// NextD returning that same text.
	/// </summary>
	public bool Unlocked{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_Unlocked = appendstr;
			return;
		}
		
		get {
			if (m_Unlocked == null || m_Unlocked.Equals(string.Empty)) {
				return false;
			}
			
			
			string tempString = LoadingWindows.NextD(m_Unlocked, Constant.DefalutAppName);
			bool bResult = bool.Parse(tempString);
			return bResult;
		}
	}
	
	string m_Equip;
	public bool Equip{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_Equip = appendstr;
			return;
		}
		
		get {
			if (m_Equip == null || m_Equip.Equals(string.Empty)) {
				return false;
			}
			
			
			string tempString = LoadingWindows.NextD(m_Equip, Constant.DefalutAppName);
			bool bResult = bool.Parse(tempString);
			return bResult;
		}
	}
}
