// Stand-in for the Unity engine (UnityEngine): Time, Input, Application, PlayerPrefs, Screen, SystemInfo, Debug, LayerMask.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine;

public static class Time
{
	public static float timeScale { get; set; } = 1f;
	/// <summary>
	/// Fixed at 0.02 seconds times timeScale, where Unity measures the real time the last frame
	/// took.
	/// </summary>
	public static float deltaTime => 0.02f * timeScale;
	public static float time { get; internal set; }
}

public enum KeyCode { Escape = 27 }

public static class Input
{
	static bool s_Held, s_Down, s_NextDown;
	static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_NextKeys = new HashSet<KeyCode>();
	public static bool GetMouseButton(int _button) => _button == 0 && s_Held;
	public static bool GetMouseButtonDown(int _button) => _button == 0 && s_Down;
	public static bool GetKeyDown(KeyCode _key) => s_Keys.Contains(_key);

	// Host seams: mouse button 0 held or released, a key pressed; down/key-down show during the next frame.
	public static void SetMouseButton(bool _held)
	{
		s_NextDown |= _held && !s_Held;
		s_Held = _held;
	}
	public static void PressKey(KeyCode _key) => s_NextKeys.Add(_key);

	internal static void BeginFrame()
	{
		s_Down = s_NextDown; s_NextDown = false;
		s_Keys.UnionWith(s_NextKeys); s_NextKeys.Clear();
	}
	internal static void EndFrame() { s_Down = false; s_Keys.Clear(); }
	internal static void Clear() { EndFrame(); s_Held = s_NextDown = false; s_NextKeys.Clear(); }
}

public enum SystemLanguage { English, Korean }

public static class Application
{
	static string s_DataPath;
	// Host seam: setting it creates the folder and reloads PlayerPrefs from it.
	public static string persistentDataPath
	{
		get { if (s_DataPath == null) Directory.CreateDirectory(s_DataPath = Path.Combine(Path.GetTempPath(), "unity-standin")); return s_DataPath; }
		set { Directory.CreateDirectory(s_DataPath = Path.GetFullPath(value)); PlayerPrefs.Load(); }
	}
	public static bool isEditor => false;
	public static bool IsQuitting { get; internal set; }
	public static int loadedLevel { get; internal set; }
	public static string loadedLevelName { get; internal set; }
	public static SystemLanguage systemLanguage => (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English;
	public static void LoadLevel(int _index) => EngineLoop.s_Pending = _index;
	public static void LoadLevel(string _name) => EngineLoop.s_Pending = _name;
	/// <summary>
	/// Only sets IsQuitting, saves PlayerPrefs and prints a line; unlike Unity's Quit, the process
	/// keeps running.
	/// </summary>
	public static void Quit()
	{
		IsQuitting = true;
		PlayerPrefs.Save();
		Console.WriteLine("Application.Quit");
	}
	/// <summary>
	/// Only prints the address, where Unity opens it in the browser.
	/// </summary>
	public static void OpenURL(string _url) => Console.WriteLine("OpenURL: " + _url);
}

// Kept in playerprefs.txt under persistentDataPath, a "key<TAB>value" line each (the key escaped).
public static class PlayerPrefs
{
	static readonly Dictionary<string, int> s_Values = new Dictionary<string, int>();
	static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

	internal static void Load()
	{
		s_Values.Clear();
		if (!File.Exists(FilePath)) return;
		foreach (string[] p in Array.ConvertAll(File.ReadAllLines(FilePath), l => l.Split('\t')))
			s_Values[Uri.UnescapeDataString(p[0])] = int.Parse(p[1]);
	}
	public static void Save()
	{
		var lines = new List<string>();
		foreach (KeyValuePair<string, int> kv in s_Values)
			lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + kv.Value);
		File.WriteAllLines(FilePath, lines);
	}
	public static bool HasKey(string _key) => s_Values.ContainsKey(_key);
	public static int GetInt(string _key, int _defaultValue = 0) => s_Values.TryGetValue(_key, out int v) ? v : _defaultValue;
	public static void SetInt(string _key, int _value) => s_Values[_key] = _value;
}

public static class Screen
{
	/// <summary>
	/// A fixed 854 by 480 in this stub, where Unity reports the real window or device size.
	/// </summary>
	public static int width => 854;
	public static int height => 480;
}

public static class SystemInfo
{
	// Stable for this machine and user, like a device id.
	public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
}

public static class Debug
{
	public static void Log(object _message) => Write("", _message);
	public static void LogWarning(object _message) => Write("Warning: ", _message);
	public static void LogError(object _message) => Write("Error: ", _message);
	static void Write(string _prefix, object _message) => Console.Out.WriteLine(_prefix + (_message == null ? "Null" : _message.ToString().Replace("\r", "").Replace('\n', ' ')));
}

public struct LayerMask
{
	static string[] s_Names = new string[0];
	// Host seam: layer i is named _names[i].
	public static void SetLayerNames(params string[] _names) => s_Names = _names;
	public static int NameToLayer(string _layerName) => Array.IndexOf(s_Names, _layerName);
}
