// Stand-in for the Unity engine (UnityEngine): Social (forwards to Social.Active) and the SocialPlatforms interfaces.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ShowAchievementsUI();
	}
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string id { get; }
	}
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Starts null in this stub, so each Social call below throws until the host sets it; Unity
		/// supplies a default platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string _achievementID, double _progress, Action<bool> _callback) => Active.ReportProgress(_achievementID, _progress, _callback);
		public static void ReportScore(long _score, string _board, Action<bool> _callback) => Active.ReportScore(_score, _board, _callback);
		public static void LoadAchievements(Action<IAchievement[]> _callback) => Active.LoadAchievements(_callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
