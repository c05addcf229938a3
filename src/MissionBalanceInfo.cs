/*
 * Holds one mission's balance data: numeric settings, the text shown to the player and an
 * achievement link. Every value, strings included, is stored only as the string
 * LoadingWindows.NextE returns for the value's text with Constant.DefalutAppName, and each getter
 * decodes with NextD before any parsing. Null or empty fields give fallbacks instead: 0 for
 * numbers, "no description" for the name and description, and an empty string for the achievement
 * ID.
 */
using UnityEngine;
using LitJson;
using System;

//기본 값 설정.
[System.Serializable]
public struct MissionBalanceInfo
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
	
	string m_Type;
	public int Type{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_Type = appendstr;
			return;
		}
		
		get {
			if (m_Type == null || m_Type.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_Type, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_GoalCount;
	/// <summary>
	/// Stored as float text and read with float.Parse, so a fractional goal such as 2.5 comes back
	/// as 2.5.
	/// </summary>
	public float GoalCount{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_GoalCount = appendstr;
			return;
		}
		
		get {
			if (m_GoalCount == null || m_GoalCount.Equals(string.Empty)) {
				return 0f;
			}
			
			
			string tempString = LoadingWindows.NextD(m_GoalCount, Constant.DefalutAppName);
			float fResult = float.Parse(tempString);
			return fResult;
		}
	}
	
	string m_MissionName;
	/// <summary>
	/// The setter calls value.ToString(), so assigning null throws NullReferenceException before
	/// anything is stored.
	/// </summary>
	public string MissionName{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_MissionName = appendstr;
			return;
		}
		
		get {
			if (m_MissionName == null || m_MissionName.Equals(string.Empty)) {
				return "no description";
			}
			
			
			string tempString = LoadingWindows.NextD(m_MissionName, Constant.DefalutAppName);
			// String properties return NextD's output directly, with no parsing step that could
			// throw.
			return tempString;
		}
	}
	
	string m_MissionDescription;
	public string MissionDescription{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_MissionDescription = appendstr;
			return;
		}
		
		get {
			if (m_MissionDescription == null || m_MissionDescription.Equals(string.Empty)) {
				return "no description";
			}
			
			
			string tempString = LoadingWindows.NextD(m_MissionDescription, Constant.DefalutAppName);
			return tempString;
		}
	}
	
	string m_AchievementID;
	/// <summary>
	/// An unset ID reads as an empty string, not as the placeholder text the name and description
	/// use.
	/// </summary>
	public string AchievementID{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_AchievementID = appendstr;
			return;
		}
		
		get {
			if (m_AchievementID == null || m_AchievementID.Equals(string.Empty)) {
				return string.Empty;
			}
			
			
			string tempString = LoadingWindows.NextD(m_AchievementID, Constant.DefalutAppName);
			return tempString;
		}
	}
	
	string m_AchievementType;
	/// <summary>
	/// Encoded and parsed like Type and Index; an unset value reads as 0.
	/// </summary>
	public int AchievementType{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_AchievementType = appendstr;
			return;
		}
		
		get {
			if (m_AchievementType == null || m_AchievementType.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_AchievementType, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
}
