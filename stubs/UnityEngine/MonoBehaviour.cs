// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, coroutines and yield instructions.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	internal bool m_Awoken, m_Started;
	public Coroutine StartCoroutine(IEnumerator _routine) => EngineLoop.StartRoutine(this, _routine, null);
	public Coroutine StartCoroutine(string _methodName) => StartCoroutine(_methodName, null);
	public Coroutine StartCoroutine(string _methodName, object _value) =>
		EngineLoop.StartRoutine(this, EngineLoop.Invoke(this, _methodName, _value, _value != null) as IEnumerator, _methodName);
	/// <summary>
	/// Only the by-name overload here; Unity also offers StopCoroutine taking an IEnumerator or a
	/// Coroutine.
	/// </summary>
	public void StopCoroutine(string _methodName) => EngineLoop.StopRoutines(this, _methodName);
	public void StopAllCoroutines() => EngineLoop.StopRoutines(this, null);
}

public class YieldInstruction { }

// Also the running state: the routine and what it waits for.
public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour m_Owner;
	internal string m_Name;
	internal IEnumerator m_Routine;
	internal object m_Wait;
	internal int m_Frame, m_Tick;
	internal bool m_Done = true;
}

public sealed class WaitForFixedUpdate : YieldInstruction { }
public sealed class WaitForEndOfFrame : YieldInstruction { }
