/*
 * Holds one character's balance numbers, each kept only as a string that LoadingWindows.NextE
 * makes from the value's text with the key Constant.DefalutAppName. Every setter turns the value
 * into text with ToString and stores the NextE result. Every getter returns 0 for a null or empty
 * field; otherwise it runs NextD with the same key and parses the result as int or float. A
 * default-constructed struct therefore reads as all zeros, while the four name and sound strings
 * are plain public fields stored exactly as assigned.
 */
using UnityEngine;
using LitJson;
using System;


//기본 값 설정.
[System.Serializable]
public struct GameCharacterBalanceInfo
{
	string m_Index;
	/// <summary>
	/// Setter and getter must use the same key, Constant.DefalutAppName; the getter hands NextD's
	/// output to int.Parse, which throws FormatException if that text is not an integer.
	/// </summary>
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
	
	string m_MaxSpeed;
	/// <summary>
	/// Float values go out through float.ToString and back through float.Parse, which both use the
	/// current culture, so a value such as 2.5 reads back the same only while the culture stays the
	/// same between set and get.
	/// </summary>
	public float MaxSpeed{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_MaxSpeed = appendstr;
			return;
		}
		
		get {
			if (m_MaxSpeed == null || m_MaxSpeed.Equals(string.Empty)) {
				return 0f;
			}
			
			
			string tempString = LoadingWindows.NextD(m_MaxSpeed, Constant.DefalutAppName);
			float fResult = float.Parse(tempString);
			return fResult;
		}
	}
	
	string m_MoveUpSpeed;
	public float MoveUpSpeed{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_MoveUpSpeed = appendstr;
			return;
		}
		
		get {
			if (m_MoveUpSpeed == null || m_MoveUpSpeed.Equals(string.Empty)) {
				return 0f;
			}
			
			
			string tempString = LoadingWindows.NextD(m_MoveUpSpeed, Constant.DefalutAppName);
			float fResult = float.Parse(tempString);
			return fResult;
		}
	}
	
	string m_MoveDownSpeed;
	public float MoveDownSpeed{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_MoveDownSpeed = appendstr;
			return;
		}
		
		get {
			if (m_MoveDownSpeed == null || m_MoveDownSpeed.Equals(string.Empty)) {
				return 0f;
			}
			
			
			string tempString = LoadingWindows.NextD(m_MoveDownSpeed, Constant.DefalutAppName);
			float fResult = float.Parse(tempString);
			return fResult;
		}
	}
	
	/// <summary>
	/// These four strings are not encoded; a default struct leaves them null.
	/// </summary>
	public string CharacterName;
	public string CharacterDescription;
	public string CharacterTouchSound;
	public string CharacterRepeatSound;
	
	string m_UnlockMission;
	public int UnlockMission{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_UnlockMission = appendstr;
			return;
		}
		
		get {
			if (m_UnlockMission == null || m_UnlockMission.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_UnlockMission, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_ThemeIndex;
	public int ThemeIndex{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_ThemeIndex = appendstr;
			return;
		}
		
		get {
			if (m_ThemeIndex == null || m_ThemeIndex.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_ThemeIndex, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
	
	string m_BuyCost;
	/// <summary>
	/// Each read decodes and parses again, so reading a property in a loop repeats that work;
	/// copying the struct copies the encoded strings, not the numbers.
	/// </summary>
	public int BuyCost{
		set {
			string curValue = value.ToString();
			string appendstr = LoadingWindows.NextE(curValue, Constant.DefalutAppName);
			m_BuyCost = appendstr;
			return;
		}
		
		get {
			if (m_BuyCost == null || m_BuyCost.Equals(string.Empty)) {
				return 0;
			}
			
			
			string tempString = LoadingWindows.NextD(m_BuyCost, Constant.DefalutAppName);
			int nResult = int.Parse(tempString);
			return nResult;
		}
	}
}
