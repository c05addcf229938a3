/*
 * Holds one theme's balance values. The integer settings are stored only as NextE-encoded strings
 * keyed by Constant.DefalutAppName; each is written through a setter and read back through a
 * getter that returns 0 for a null or empty field and otherwise decodes with NextD and calls
 * int.Parse. The music name and both colours are plain public fields kept as assigned.
 */
using UnityEngine;
using LitJson;
using System;


//기본 값 설정.
[System.Serializable]
public struct GameThemeBalanceInfo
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
	
	string m_CategoryType;
	public int CategoryType{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_CategoryType = appendstr;
			return;
		}
		
		get {
			if (m_CategoryType == null || m_CategoryType.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_CategoryType, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_ObstacleIndex;
	public int ObstacleIndex{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_ObstacleIndex = appendstr;
			return;
		}
		
		get {
			if (m_ObstacleIndex == null || m_ObstacleIndex.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_ObstacleIndex, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	/// <summary>
	/// BGM, BackgroundColor and ScoreColor are not encoded; a default struct leaves BGM null and
	/// both colours with all four components at 0.
	/// </summary>
	public string BGM;
	public Color BackgroundColor;
	public Color ScoreColor;
	
	string m_PartcleIndex;
	/// <summary>
	/// Same encode and decode rule as the other int properties; an unset value reads as 0, so
	/// callers cannot tell it from an explicit 0.
	/// </summary>
	public int PartcleIndex{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_PartcleIndex = appendstr;
			return;
		}
		
		get {
			if (m_PartcleIndex == null || m_PartcleIndex.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_PartcleIndex, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
}
