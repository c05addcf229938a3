// Stand-in for the Unity engine (UnityEngine): Object - lifetime (== null once destroyed), Instantiate, Destroy, find, attribute.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal bool m_Destroyed;
	public virtual string name { get; set; }

	static bool Dead(Object _o) => ReferenceEquals(_o, null) || _o.m_Destroyed;
	public static bool operator ==(Object _a, Object _b) => Dead(_a) || Dead(_b) ? Dead(_a) && Dead(_b) : ReferenceEquals(_a, _b);
	public static bool operator !=(Object _a, Object _b) => !(_a == _b);
	public static implicit operator bool(Object _o) => !Dead(_o);
	public override bool Equals(object _other) => (_other == null || _other is Object) && this == (Object)_other;
	public override int GetHashCode() => base.GetHashCode();

	// Copies the hierarchy and every component's fields; references into the original point at the copy's objects.
	public static Object Instantiate(Object _original)
	{
		GameObject go = _original as GameObject ?? (_original as Component)?.gameObject;
		if (ReferenceEquals(go, null)) return (Object)_original.MemberwiseClone();
		var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		GameObject copy = CloneTree(go, map);
		foreach (KeyValuePair<object, object> kv in map)
			if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map);
		copy.name = go.name + "(Clone)";
		copy.transform.m_Pos = go.transform.position;
		copy.transform.m_Rot = go.transform.rotation;
		EngineLoop.AwakeTree(copy);
		return (Object)map[_original];
	}

	static GameObject CloneTree(GameObject _go, Dictionary<object, object> _map)
	{
		var copy = new GameObject(_go.name) { layer = _go.layer, m_Active = _go.m_Active };
		Transform s = _go.transform, d = copy.transform;
		_map[_go] = copy;
		_map[s] = d;
		d.m_Pos = s.m_Pos; d.m_Rot = s.m_Rot; d.m_Scale = s.m_Scale;
		foreach (Component c in _go.m_Components)
			if (!(c is Transform)) _map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
		foreach (Transform child in s.m_Children)
		{
			Transform t = CloneTree(child.gameObject, _map).transform;
			t.m_Parent = d;
			d.m_Children.Add(t);
		}
		return copy;
	}

	/// <summary>
	/// Every instance field is copied, private and non-serialized ones included, unlike Unity,
	/// which copies only serialized fields; plain objects other than Unity objects, one-dimensional
	/// arrays and List&lt;T&gt; end up shared with the original, while Unity gives the clone new
	/// instances of serializable classes.
	/// </summary>
	static void CopyFields(object _src, object _dst, Dictionary<object, object> _map)
	{
		for (Type t = _src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				f.SetValue(_dst, Remap(f.GetValue(_src), _map));
		if (_src is Behaviour b) ((Behaviour)_dst).enabled = b.enabled;
	}

	static object Remap(object _value, Dictionary<object, object> _map)
	{
		if (_value == null) return null;
		if (_map.TryGetValue(_value, out object mapped)) return mapped;
		if (_value is Array a && a.Rank == 1)
		{
			a = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), _map), i);
			return a;
		}
		Type t = _value.GetType();
		if (!t.IsGenericType || t.GetGenericTypeDefinition() != typeof(List<>)) return _value;
		var list = (IList)Activator.CreateInstance(t);
		foreach (object e in (IList)_value) list.Add(Remap(e, _map));
		return list;
	}

	public static void Destroy(Object _obj) { if (_obj) EngineLoop.s_Destroys.Add(_obj); }
	public static void DontDestroyOnLoad(Object _target)
	{
		GameObject go = _target as GameObject ?? (_target as Component)?.gameObject;
		if (go) go.m_Keep = true;
	}
	public static Object FindObjectOfType(Type _type)
	{
		foreach (GameObject go in EngineLoop.s_Objects)
			if (go.activeInHierarchy && go.GetComponent(_type) is Component c) return c;
		return null;
	}
}

public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string _menuName) { } }
