/*
 * Wraps Google Play Games for the rest of the game through one object that survives scene loads.
 * Init has to run first: it activates the platform so Social calls reach it, and it creates the
 * cloud-save helper. Until then Authenticated is false and every service call is skipped. Results
 * come back through SignInEvent and LoadUserDataEvent, and completed achievements unlock the
 * matching missions.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Google Play Games: sign-in, cloud save (slot 1), leaderboard and achievements. Kept across scene loads.
/// </summary>
public class PRISAVEXGooglePlayGamesManager : MonoBehaviour
{
	static PRISAVEXGooglePlayGamesManager instance;

	public event System.Action<bool> SignInEvent;
	public event System.Action<bool> LoadUserDataEvent;

	PRISAVEXGooglePlayGamesCloudSave m_CloudSave;

	public static PRISAVEXGooglePlayGamesManager Instance
	{
		get
		{
			if( instance == null ){
				// The getter first looks for a manager already in the scene and creates a new
				// GameObject only when none exists.
				instance = FindObjectOfType(typeof(PRISAVEXGooglePlayGamesManager)) as PRISAVEXGooglePlayGamesManager;
			}
			if( instance == null )
			{
				GameObject go = new GameObject("PRISAVEXGooglePlayGamesManager");
				instance = go.AddComponent<PRISAVEXGooglePlayGamesManager>();
			}
			return instance;
		}
	}

	void Awake()
	{
		if( instance == null ){
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}

	public void Init( bool _debugLog )
	{
		PlayGamesPlatform.DebugLogEnabled = _debugLog;
		PlayGamesPlatform.Activate();
		if( m_CloudSave == null ){
			m_CloudSave = new PRISAVEXGooglePlayGamesCloudSave();
		}
	}

	/// <summary>
	/// False before Init.
	/// </summary>
	public bool Authenticated()
	{
		// m_CloudSave is set only in Init, so it doubles as the check that Init has run.
		return m_CloudSave != null && Social.localUser.authenticated;
	}

	public void SignIn()
	{
		Social.localUser.Authenticate( (bool _success) => {
			if( SignInEvent != null ) SignInEvent(_success);
		});
	}

	public string GetUserId()
	{
		return Social.localUser.id;
	}

	public void LoadUserData()
	{
		if( Authenticated() ){
			m_CloudSave.LoadState();
		}else{
			// Without sign-in, the load event is raised at once with false, so listeners are not
			// left waiting.
			LoadUserDataEventCalled(false);
		}
	}

	public void LoadUserDataEventCalled( bool _success )
	{
		if( LoadUserDataEvent != null ) LoadUserDataEvent(_success);
	}

	public void SaveUserData()
	{
		if( Authenticated() ){
			m_CloudSave.SaveState();
		}
	}

	/// <summary>
	/// Every mission whose achievement is completed on the service becomes unlocked here.
	/// </summary>
	public void LoadAchievement()
	{
		if( !Authenticated() ) return;

		Social.LoadAchievements( (IAchievement[] _achievements) => {
			List<MissionBalanceInfo> missionList = GameBalanceDataManager.Instance.m_MissionList;
			for( int i = 0; _achievements != null && i < _achievements.Length; i++ )
			{
				if( !_achievements[i].completed ) continue;
				for( int j = 0; j < missionList.Count; j++ )
				{
					MissionBalanceInfo mission = missionList[j];
					if( mission.AchievementID != _achievements[i].id ) continue;

					MissionUserInfo info = UserDataManager.Instance.GetMissionUserInfo(mission.Index);
					info.Unlocked = true;
					// The count is raised to the goal so that stored progress agrees with the
					// unlock; a higher count is kept.
					if( info.CurCount < mission.GoalCount ) info.CurCount = mission.GoalCount;
					UserDataManager.Instance.SetMissionInfo(info);
				}
			}
			// Characters are rechecked once after all matches, then saved once.
			GameMissionDataManager.Instance.UpdateCharacterLockState();
			UserDataManager.Instance.SaveUserData();
		});
	}

	/// <summary>
	/// STEP achievements get _steps added; any achievement is unlocked (progress 100) when _unlocked.
	/// </summary>
	public void ReportAchievement( MissionBalanceInfo _mission, float _steps, bool _unlocked )
	{
		string id = _mission.AchievementID;
		// A mission with an empty AchievementID has no achievement, so nothing is reported.
		if( !Authenticated() || id == string.Empty ) return;

		// Steps are cut to whole numbers, so 1.7 reports 1 and anything under 1 reports nothing.
		if( _mission.AchievementType == Constant.T100_GOOGLEPLAYGAMES_ACHIEVEMENT_TYPE_STEP && (int)_steps > 0 ){
			PlayGamesPlatform.Instance.IncrementAchievement(id, (int)_steps, (bool _success) => {});
		}
		if( _unlocked ){
			Social.ReportProgress(id, 100.0, (bool _success) => {});
		}
	}

	public void ShowLeaderBoard( string _id )
	{
		if( Authenticated() ) PlayGamesPlatform.Instance.ShowLeaderboardUI(_id);
	}

	public void ShowAchievementUI()
	{
		if( Authenticated() ) Social.ShowAchievementsUI();
	}

	public void PostToLeaderBoard( int _score, string _id )
	{
		if( Authenticated() ) Social.ReportScore(_score, _id, (bool _success) => {});
	}
}
