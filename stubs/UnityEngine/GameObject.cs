// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object
{
	internal readonly List<Component> m_Components = new List<Component>();
	internal bool m_Active = true, m_Keep;
	public int layer;
	public Transform transform { get; }

	public GameObject(string _name)
	{
		name = _name;
		transform = (Transform)Attach(new Transform());
		EngineLoop.s_Objects.Add(this);
	}

	public GameObject gameObject => this;
	public bool activeSelf => m_Active;
	public bool activeInHierarchy => m_Active && !m_Destroyed && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy);
	public void SetActive(bool _value)
	{
		if (m_Active == _value) return;
		m_Active = _value;
		if (_value) EngineLoop.AwakeTree(this);
	}

	internal Component Attach(Component _c)
	{
		_c.gameObject = this;
		m_Components.Add(_c);
		return _c;
	}
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type _type)
	{
		Component c = Attach((Component)Activator.CreateInstance(_type, true));
		if (c is MonoBehaviour mb) EngineLoop.TryAwake(mb);
		return c;
	}

	public Component GetComponent(Type _type) => m_Components.Find(_type.IsInstanceOfType);
	public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
	public T[] GetComponents<T>() => m_Components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
	// Like Unity, only components on active objects are found.
	public T GetComponentInChildren<T>()
	{
		T c = activeInHierarchy ? GetComponent<T>() : default(T);
		for (int i = 0; c == null && i < transform.m_Children.Count; i++) c = transform.m_Children[i].gameObject.GetComponentInChildren<T>();
		return c;
	}
	public AudioSource audio => GetComponent<AudioSource>();

	/// <summary>
	/// Only an exact name matches here, while Unity also accepts a path with slashes down the
	/// hierarchy.
	/// </summary>
	public static GameObject Find(string _name) => EngineLoop.s_Objects.Find(g => g.name == _name && g.activeInHierarchy);

	/// <summary>
	/// A method name that no behaviour has does nothing in this stub, unlike Unity, whose default
	/// RequireReceiver option logs an error.
	/// </summary>
	public void SendMessage(string _methodName)
	{
		if (!activeInHierarchy) return;
		foreach (Component c in m_Components.ToArray())
			if (c is MonoBehaviour mb && mb) EngineLoop.Invoke(mb, _methodName, null, false);
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class Behaviour : Component
{
	public bool enabled = true;
}
