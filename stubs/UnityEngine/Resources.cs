// Stand-in for the Unity engine (UnityEngine): Resources (assets the host registers by path) and WWW (file:// addresses).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Resources
{
	static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
	// Host seam.
	public static void Register(string _path, Object _asset) => s_Assets[_path] = _asset;
	public static Object Load(string _path) => s_Assets.TryGetValue(_path, out Object o) ? o : null;
}

// Done at once (a coroutine yielding it resumes the next frame). There is no network: other addresses fail.
public class WWW : IDisposable
{
	public string url { get; }
	public byte[] bytes { get; } = new byte[0];
	public string error { get; }

	public WWW(string _url)
	{
		url = _url;
		if (!_url.StartsWith("file://")) error = "no network";
		else if (File.Exists(_url.Substring(7))) bytes = File.ReadAllBytes(_url.Substring(7));
		else error = "file not found";
	}
	public void Dispose() { }
}
