using System.Collections.Generic;

/// <summary>
/// Moves the user's missions on and unlocks the characters whose mission is done.
/// </summary>
public class GameMissionDataManager
{
	static GameMissionDataManager instance;

	public static GameMissionDataManager Instance
	{
		get{
			if(instance == null)
			{
				instance = new GameMissionDataManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// Every mission of _type moves on: MAXSCORE keeps the larger of its progress and _count, other
	/// types add _count. Reaching GoalCount unlocks it; an unlocked mission is left as it is.
	/// </summary>
	public void SetMissionData( int _type, float _count )
	{
		List<MissionBalanceInfo> missionList = GameBalanceDataManager.Instance.GetMissionList(_type);
		for(int i=0;i<missionList.Count;i++)
		{
			MissionBalanceInfo mission = missionList[i];
			MissionUserInfo info = UserDataManager.Instance.GetMissionUserInfo(mission.Index);
			if(info.Unlocked == true){
				continue;
			}

			float curCount = info.CurCount;
			float newCount = curCount + _count;
			if(_type == Constant.T100_MISSION_TYPE_MAXSCORE){
				newCount = _count > curCount ? _count : curCount;
			}
			info.CurCount = newCount;
			if(newCount >= mission.GoalCount){
				info.Unlocked = true;
			}
			UserDataManager.Instance.SetMissionInfo(info);

			// 업적 보고 (STEP: 늘어난 만큼, 미션 완료시 잠금 해제)
			if(newCount > curCount){
				PRISAVEXGooglePlayGamesManager.Instance.ReportAchievement(mission, newCount - curCount, info.Unlocked);
			}
		}
	}

	/// <summary>
	/// Unlocks every character whose UnlockMission is 0 or unlocked; never locks one again.
	/// </summary>
	public void UpdateCharacterLockState()
	{
		List<GameCharacterBalanceInfo> characterList = GameBalanceDataManager.Instance.m_CharacterList;
		for(int i=0;i<characterList.Count;i++)
		{
			GameCharacterBalanceInfo character = characterList[i];
			int missionIndex = character.UnlockMission;
			if(missionIndex == 0 || UserDataManager.Instance.GetMissionUserInfo(missionIndex).Unlocked)
			{
				GameCharacterUserInfo info = UserDataManager.Instance.GetCharacterInfo(character.Index);
				if(info.Unlocked == false){
					info.Unlocked = true;
					UserDataManager.Instance.SetCharacterUserInfo(info);
				}
			}
		}
	}
}
