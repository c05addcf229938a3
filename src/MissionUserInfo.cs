/*
 * Holds a player's progress on one mission: its index, current count and unlocked flag, each
 * stored only as the NextE-encoded text of the value with Constant.DefalutAppName. Getters return
 * 0, 0f or false for a null or empty field and otherwise decode with NextD and parse, so a fresh
 * struct reads as no progress.
 */
using UnityEngine;
using LitJson;
using System;

//기본 값 설정.
[System.Serializable]
public struct MissionUserInfo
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
	
	string m_CurCount;
	/// <summary>
	/// MergedUserDataStruct compares CurCount values and keeps a higher one from the file, so this
	/// float must parse back to the number it was set to.
	/// </summary>
	public float CurCount{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_CurCount = appendstr;
			return;
		}
		
		get {
			if (m_CurCount == null || m_CurCount.Equals(string.Empty)) {
				return 0f;
			}
			
			
			string tempString = LoadingWindows.NextD(m_CurCount, Constant.DefalutAppName);
			float fResult = float.Parse(tempString);
			return fResult;
		}
	}
	
	string m_Unlocked;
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
}
