/*
 * Holds one obstacle's balance values, a start point, a hole size and a type, each kept only as a
 * NextE-encoded string keyed by Constant.DefalutAppName. Setters store the encoded text of the
 * value; getters return 0 for a null or empty field and otherwise decode with NextD and parse the
 * result.
 */
using UnityEngine;
using LitJson;
using System;

//기본 값 설정.
[System.Serializable]
public struct GameObstacleBalanceInfo
{
	string m_StartPoint;
	public int StartPoint{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_StartPoint = appendstr;
			return;
		}
		
		get {
			if (m_StartPoint == null || m_StartPoint.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_StartPoint, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_HoleSize;
	/// <summary>
	/// Unlike the two int properties this one goes through float.Parse, so the decoded text must be
	/// float text in the current culture.
	/// </summary>
	public float HoleSize{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_HoleSize = appendstr;
			return;
		}
		
		get {
			if (m_HoleSize == null || m_HoleSize.Equals(string.Empty)) {
				return 0f;
			}
			
			
			string tempString = LoadingWindows.NextD(m_HoleSize, Constant.DefalutAppName);
			float fResult = float.Parse(tempString);
			return fResult;
		}
	}
	
	string m_ObstacleType;
	public int ObstacleType{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_ObstacleType = appendstr;
			return;
		}
		
		get {
			if (m_ObstacleType == null || m_ObstacleType.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_ObstacleType, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
}
