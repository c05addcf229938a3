// Stand-in for the Unity engine (UnityEngine): EngineLoop, the host's seam that plays Unity's player loop -
// scenes, the frame order, Awake/Start, messages by reflection, coroutines and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class EngineLoop
{
	internal static readonly List<GameObject> s_Objects = new List<GameObject>();
	internal static readonly List<Object> s_Destroys = new List<Object>();
	internal static object s_Pending;   // scene index or name to load at the frame's end
	static readonly Dictionary<int, (string name, Action build)> s_Scenes = new Dictionary<int, (string, Action)>();
	static readonly List<Coroutine> s_Routines = new List<Coroutine>();
	static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();
	static bool s_Building;
	static int s_Tick;

	public static int FrameCount { get; private set; }
	public static IEnumerable<GameObject> AllObjects => s_Objects.ToArray();

	public static void Reset(string _dataDir)
	{
		foreach (GameObject go in s_Objects)
		{
			go.m_Destroyed = true;
			go.m_Components.ForEach(c => c.m_Destroyed = true);
		}
		s_Objects.Clear();
		s_Routines.Clear();
		s_Destroys.Clear();
		Collider.s_Contacts.Clear();
		s_Pending = null;
		Time.timeScale = 1f;
		Time.time = 0f;
		Input.Clear();
		Application.IsQuitting = false;
		Application.persistentDataPath = _dataDir;
		FrameCount = 0;
	}

	public static void RegisterScene(int _index, string _name, Action _build) => s_Scenes[_index] = (_name, _build);

	public static void LoadScene(int _index)
	{
		if (!s_Scenes.TryGetValue(_index, out var scene)) { Debug.LogError("Level '" + _index + "' couldn't be loaded"); return; }
		foreach (GameObject go in s_Objects.ToArray())
			if (go.transform.m_Parent == null && !go.m_Keep) DestroyNow(go);
		Application.loadedLevel = _index;
		Application.loadedLevelName = scene.name;
		s_Building = true;
		try { scene.build(); }
		finally { s_Building = false; }
		ForEach(TryAwake, null);
	}

	public static void Frame()
	{
		FrameCount++;
		Time.time += Time.deltaTime;
		Input.BeginFrame();
		// FixedUpdate runs exactly once per frame in this stub whenever timeScale is not zero,
		// unlike Unity, which runs as many fixed steps as fit the elapsed time, so zero or several
		// can occur in one frame.
		if (Time.timeScale != 0f)
		{
			ForEach(mb => Call(mb, "FixedUpdate"), true);
			Collider.CheckTriggers();
			RunRoutines(0);
		}
		ForEach(mb =>
		{
			if (mb.m_Started) return;
			mb.m_Started = true;
			if (Call(mb, "Start") is IEnumerator e) StartRoutine(mb, e, "Start");
		}, false);
		ForEach(mb => Call(mb, "Update"), true);
		RunRoutines(1);
		ForEach(mb => Call(mb, "LateUpdate"), true);
		RunRoutines(2);
		foreach (Object d in s_Destroys.ToArray()) DestroyNow(d);
		s_Destroys.RemoveAll(d => !d);
		Input.EndFrame();
		object p = s_Pending;
		s_Pending = null;
		foreach (var kv in s_Scenes) if (kv.Value.name == p as string) p = kv.Key;
		if (p is int index) LoadScene(index);
		else if (p != null) Debug.LogError("Level '" + p + "' couldn't be loaded");
	}

	internal static bool Live(MonoBehaviour _b) => _b && _b.enabled && _b.m_Awoken && _b.gameObject.activeInHierarchy;

	// _started null: every behaviour; else live ones (when true, only those already started).
	static void ForEach(Action<MonoBehaviour> _call, bool? _started)
	{
		foreach (GameObject go in s_Objects.ToArray())
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && (_started == null || Live(mb) && (mb.m_Started || _started == false))) _call(mb);
	}
	static object Call(MonoBehaviour _b, string _name) => Invoke(_b, _name, null, false);

	// Awake runs once, when the behaviour is first active in the hierarchy; held back while a scene is built.
	internal static void TryAwake(MonoBehaviour _b)
	{
		if (s_Building || _b.m_Awoken || !_b || !_b.gameObject.activeInHierarchy) return;
		_b.m_Awoken = true;
		Call(_b, "Awake");
	}
	internal static void AwakeTree(GameObject _go)
	{
		foreach (Component c in _go.m_Components.ToArray()) if (c is MonoBehaviour mb) TryAwake(mb);
		foreach (Transform t in _go.transform.m_Children.ToArray()) AwakeTree(t.gameObject);
	}

	internal static void DestroyNow(Object _obj)
	{
		if (!_obj || _obj is Transform) return;
		if (_obj is GameObject go)
		{
			foreach (Transform t in go.transform.m_Children.ToArray()) DestroyNow(t.gameObject);
			foreach (Component c in go.m_Components.ToArray()) DestroyNow(c);
			go.transform.m_Parent?.m_Children.Remove(go.transform);
			s_Objects.Remove(go);
			go.transform.m_Destroyed = true;
		}
		else if (_obj is Component c)
		{
			if (c is MonoBehaviour mb && mb.m_Awoken) Call(mb, "OnDestroy");
			c.gameObject.m_Components.Remove(c);
		}
		_obj.m_Destroyed = true;
	}

	// Messages: a method of that name, private or public, up the class hierarchy; one taking the argument, else none.
	internal static object Invoke(object _target, string _name, object _arg, bool _hasArg)
	{
		Type type = _target.GetType();
		if (!s_Methods.TryGetValue((type, _name), out MethodInfo[] methods))
		{
			var l = new List<MethodInfo>();
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == _name && !m.IsAbstract && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) l.Add(m);
			s_Methods[(type, _name)] = methods = l.ToArray();
		}
		MethodInfo pick = null;
		foreach (MethodInfo m in methods)
		{
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 0) pick ??= m;
			else if (_hasArg && (_arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(_arg))) { pick = m; break; }
		}
		return pick?.Invoke(_target, BindingFlags.DoNotWrapExceptions, null, pick.GetParameters().Length == 1 ? new[] { _arg } : null, null);
	}

	internal static Coroutine StartRoutine(MonoBehaviour _owner, IEnumerator _routine, string _name)
	{
		var r = new Coroutine { m_Owner = _owner, m_Name = _name };
		if (_routine == null) Debug.LogError("Coroutine '" + _name + "' couldn't be started!");
		else if (!_owner.gameObject.activeInHierarchy) Debug.LogError("Coroutine couldn't be started because the the game object '" + _owner.name + "' is inactive!");
		else
		{
			r.m_Done = false;
			r.m_Routine = _routine;
			s_Routines.Add(r);
			Step(r);
		}
		return r;
	}

	internal static void StopRoutines(MonoBehaviour _owner, string _name)
	{
		foreach (Coroutine r in s_Routines)
			if (ReferenceEquals(r.m_Owner, _owner) && (_name == null || r.m_Name == _name)) r.m_Done = true;
	}

	// Runs the routine until it yields something to wait for.
	static void Step(Coroutine _r)
	{
		_r.m_Done = !_r.m_Routine.MoveNext();
		_r.m_Wait = _r.m_Routine.Current;
		_r.m_Frame = FrameCount;
		_r.m_Tick = s_Tick;
	}

	// _phase 0: WaitForFixedUpdate, 1: after Update (null), 2: WaitForEndOfFrame.
	static void RunRoutines(int _phase)
	{
		int tick = ++s_Tick;
		foreach (Coroutine r in s_Routines.ToArray())
		{
			if (r.m_Done) continue;
			if (!r.m_Owner || !r.m_Owner.gameObject.activeInHierarchy) { r.m_Done = true; continue; }
			object w = r.m_Wait;
			// Any yielded value other than WaitForFixedUpdate or WaitForEndOfFrame resumes on the
			// next frame after Update, as null does, unlike Unity, where WaitForSeconds waits out
			// its time and a yielded coroutine waits for that coroutine to finish.
			int kind = w is WaitForFixedUpdate ? 0 : w is WaitForEndOfFrame ? 2 : 1;
			if (kind == _phase && (kind == 1 ? r.m_Frame < FrameCount : r.m_Tick < tick))
				Step(r);
		}
		s_Routines.RemoveAll(r => r.m_Done);
	}
}
