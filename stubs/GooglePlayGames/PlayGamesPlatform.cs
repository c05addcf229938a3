// Stand-in for the Google Play Games plugin and its service: a plain local stand-in of sign-in, cloud
// save, achievements and leaderboards. The player is PlayGamesPlatform.PlayerId; what the service keeps
// lives in files under CloudFolder/<PlayerId>/ (slot<N>.bin, achievements.txt, leaderboard_<id>.txt), so
// two data folders sharing one cloud folder are two devices of one player.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener
    {
        void OnStateLoaded(bool success, int slot, byte[] data);
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
        void OnStateSaved(bool success, int slot);
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesAchievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }
        public bool completed { get { return percentCompleted >= 100; } }
        public int steps;
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        // Signed in on this device (data folder) only.
        string m_Device;

        public bool authenticated { get { return m_Device != null && m_Device == Application.persistentDataPath; } }
        public string id { get { return authenticated ? PlayGamesPlatform.PlayerId : ""; } }

        /// <summary>
        /// Unlike the real plugin, which signs in through the service and may call back later, this
        /// stub answers at once. It succeeds unless RefuseSignIn is set.
        /// </summary>
        public void Authenticate(Action<bool> _callback)
        {
            m_Device = PlayGamesPlatform.RefuseSignIn ? null : Application.persistentDataPath;
            Debug.Log(authenticated ? "Google Play Games: signed in as " + id : "Google Play Games: sign-in refused");
            _callback(authenticated);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static string PlayerId = "player1";
        public static bool RefuseSignIn;
        public static string CloudFolder;
        public static bool DebugLogEnabled { get; set; }

        static PlayGamesPlatform m_Instance;
        public static PlayGamesPlatform Instance
        {
            get { if (m_Instance == null) m_Instance = new PlayGamesPlatform(); return m_Instance; }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        readonly PlayGamesLocalUser m_User = new PlayGamesLocalUser();
        public ILocalUser localUser { get { return m_User; } }

        string PlayerFile(string _name)
        {
            string dir = Path.Combine(CloudFolder ?? Path.Combine(Application.persistentDataPath, "cloud"), PlayerId);
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, _name);
        }

        // What this device last loaded or saved in a slot, kept in its data folder.
        string KnownFile(int _slot)
        {
            string dir = Path.Combine(Application.persistentDataPath, "gpg_known", PlayerId);
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "slot" + _slot + ".bin");
        }

        static byte[] Read(string _path) { return File.Exists(_path) ? File.ReadAllBytes(_path) : new byte[0]; }

        void Keep(int _slot, byte[] _data)
        {
            File.WriteAllBytes(PlayerFile("slot" + _slot + ".bin"), _data);
            File.WriteAllBytes(KnownFile(_slot), _data);
        }

        /// <summary>
        /// The stub writes files and calls the listener before returning, whereas the real plugin's
        /// cloud save completes asynchronously over the network.
        /// </summary>
        public void UpdateState(int _slot, byte[] _data, OnStateLoadedListener _listener)
        {
            if (!m_User.authenticated) { _listener.OnStateSaved(false, _slot); return; }
            byte[] server = Read(PlayerFile("slot" + _slot + ".bin"));
            if (server.Length > 0 && !server.AsSpan().SequenceEqual(Read(KnownFile(_slot))))
                _data = _listener.OnStateConflict(_slot, _data, server);
            Keep(_slot, _data);
            Debug.Log("Google Play Games: saved slot " + _slot + " (" + _data.Length + " bytes)");
            _listener.OnStateSaved(true, _slot);
        }

        public void LoadState(int _slot, OnStateLoadedListener _listener)
        {
            if (!m_User.authenticated) { _listener.OnStateLoaded(false, _slot, null); return; }
            byte[] data = Read(PlayerFile("slot" + _slot + ".bin"));
            File.WriteAllBytes(KnownFile(_slot), data);
            Debug.Log("Google Play Games: loaded slot " + _slot + " (" + data.Length + " bytes)");
            _listener.OnStateLoaded(true, _slot, data);
        }

        // Achievements file: one line per id, "id unlocked steps".
        List<PlayGamesAchievement> ReadAchievements()
        {
            List<PlayGamesAchievement> list = new List<PlayGamesAchievement>();
            string path = PlayerFile("achievements.txt");
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] f = line.Split(' ');
                    if (f.Length == 3)
                        list.Add(new PlayGamesAchievement { id = f[0], percentCompleted = f[1] == "1" ? 100 : 0, steps = int.Parse(f[2]) });
                }
            return list;
        }

        void ChangeAchievement(string _id, bool _unlock, int _steps, Action<bool> _callback)
        {
            if (!m_User.authenticated) { if (_callback != null) _callback(false); return; }
            List<PlayGamesAchievement> list = ReadAchievements();
            PlayGamesAchievement a = list.Find(_a => _a.id == _id);
            if (a == null) { a = new PlayGamesAchievement { id = _id }; list.Add(a); }
            if (_unlock) a.percentCompleted = 100;
            a.steps += _steps;
            File.WriteAllLines(PlayerFile("achievements.txt"), list.ConvertAll(_a => _a.id + " " + (_a.completed ? 1 : 0) + " " + _a.steps));
            if (_callback != null) _callback(true);
        }

        public void ReportProgress(string _id, double _progress, Action<bool> _callback)
        {
            ChangeAchievement(_id, _progress >= 100, 0, _callback);
        }

        /// <summary>
        /// The stub only adds steps. The real service also unlocks an incremental achievement once
        /// its steps reach the total, which this stub never does.
        /// </summary>
        public void IncrementAchievement(string _id, int _steps, Action<bool> _callback)
        {
            ChangeAchievement(_id, false, _steps, _callback);
        }

        public void LoadAchievements(Action<IAchievement[]> _callback)
        {
            _callback(m_User.authenticated ? ReadAchievements().ToArray() : new IAchievement[0]);
        }

        /// <summary>
        /// The stub only logs the list, whereas the real plugin opens the achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            if (!m_User.authenticated) { Debug.Log("Google Play Games: not signed in"); return; }
            Debug.Log("Achievements:");
            foreach (PlayGamesAchievement a in ReadAchievements())
                Debug.Log("  " + a.id + ": " + (a.completed ? "unlocked" : "locked") + ", " + a.steps + " steps");
        }

        public void ReportScore(long _score, string _board, Action<bool> _callback)
        {
            if (!m_User.authenticated) { if (_callback != null) _callback(false); return; }
            string path = PlayerFile("leaderboard_" + _board + ".txt");
            if (!File.Exists(path) || _score > GetBestScore(_board)) File.WriteAllText(path, _score.ToString());
            if (_callback != null) _callback(true);
        }

        // Stand-in read-back: the player's best score on a board (0 when none).
        public long GetBestScore(string _board)
        {
            string path = PlayerFile("leaderboard_" + _board + ".txt");
            return File.Exists(path) ? long.Parse(File.ReadAllText(path)) : 0;
        }

        /// <summary>
        /// The stub only logs the best score, whereas the real plugin opens the leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string _leaderboardId)
        {
            if (!m_User.authenticated) { Debug.Log("Google Play Games: not signed in"); return; }
            Debug.Log("Leaderboard " + _leaderboardId + ": best " + GetBestScore(_leaderboardId));
        }
    }
}
