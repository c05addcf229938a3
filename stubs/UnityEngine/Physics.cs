// Stand-in for the Unity engine (UnityEngine): Collider (an axis-aligned box), BoxCollider, Rigidbody and the trigger check.
using System.Collections.Generic;

namespace UnityEngine;

public class Collider : Component
{
	public bool enabled = true, isTrigger;
	// Stand-in: every collider is a box of size (times lossyScale) around center.
	public Vector3 size = Vector3.one, center;

	public Rigidbody attachedRigidbody
	{
		get
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
			return null;
		}
	}

	bool Overlaps(Collider _o)
	{
		Vector3 d = transform.TransformPoint(center) - _o.transform.TransformPoint(_o.center);
		Vector3 s = Vector3.Scale(size, transform.lossyScale), so = Vector3.Scale(_o.size, _o.transform.lossyScale);
		return Mathf.Abs(d.x) * 2 < Mathf.Abs(s.x) + Mathf.Abs(so.x) && Mathf.Abs(d.y) * 2 < Mathf.Abs(s.y) + Mathf.Abs(so.y)
			&& Mathf.Abs(d.z) * 2 < Mathf.Abs(s.z) + Mathf.Abs(so.z);
	}

	internal static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

	// Pairs that start to overlap, one of them with a Rigidbody: OnTriggerEnter on both objects, once per contact.
	internal static void CheckTriggers()
	{
		var all = new List<Collider>();
		foreach (GameObject go in EngineLoop.s_Objects)
			if (go.activeInHierarchy)
				foreach (Component c in go.m_Components) if (c is Collider k && k.enabled) all.Add(k);
		var now = new HashSet<(Collider, Collider)>();
		var entered = new List<(Collider, Collider)>();
		for (int i = 0; i < all.Count; i++)
			for (int j = i + 1; j < all.Count; j++)
				if (all[i].attachedRigidbody != all[j].attachedRigidbody && all[i].Overlaps(all[j]) && now.Add((all[i], all[j])) && !s_Contacts.Contains((all[i], all[j])))
					entered.Add((all[i], all[j]));
		s_Contacts = now;
		foreach ((Collider a, Collider b) in entered)
		{
			Send(a.gameObject, b);
			Send(b.gameObject, a);
		}
	}

	static void Send(GameObject _go, Collider _other)
	{
		foreach (Component c in _go.m_Components.ToArray())
			if (c is MonoBehaviour mb && EngineLoop.Live(mb)) EngineLoop.Invoke(mb, "OnTriggerEnter", _other, true);
	}
}

public class BoxCollider : Collider { }

public class Rigidbody : Component
{
	public bool isKinematic;
}
