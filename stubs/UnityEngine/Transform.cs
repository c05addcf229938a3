// Stand-in for the Unity engine (UnityEngine): Transform - hierarchy, local and world position/rotation/scale.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	internal Vector3 m_Pos, m_Scale = Vector3.one;
	internal Quaternion m_Rot = Quaternion.identity;
	internal Transform m_Parent;
	internal readonly List<Transform> m_Children = new List<Transform>();

	internal Transform() { }

	public Vector3 localPosition { get => m_Pos; set => m_Pos = value; }
	public Vector3 localScale { get => m_Scale; set => m_Scale = value; }

	// Like Unity, setting the parent keeps the world position, rotation and scale.
	public Transform parent
	{
		get => m_Parent;
		set
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			m_Parent?.m_Children.Remove(this);
			m_Parent = value;
			m_Parent?.m_Children.Add(this);
			position = p;
			rotation = r;
			Vector3 ps = value != null ? value.lossyScale : Vector3.one;
			m_Scale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
		}
	}

	public Vector3 position
	{
		get => m_Parent != null ? m_Parent.TransformPoint(m_Pos) : m_Pos;
		set => m_Pos = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value;
	}
	public Quaternion rotation
	{
		get => m_Parent != null ? m_Parent.rotation * m_Rot : m_Rot;
		set => m_Rot = m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value;
	}
	public Vector3 lossyScale => m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_Scale) : m_Scale;
	public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }

	/// <summary>
	/// Matches direct children by exact name only, where Unity's Find also takes a slash-separated
	/// path to deeper descendants.
	/// </summary>
	public Transform Find(string _name) => m_Children.Find(c => c.name == _name);

	public Vector3 TransformPoint(Vector3 _position)
	{
		Vector3 v = m_Pos + m_Rot * Vector3.Scale(m_Scale, _position);
		return m_Parent != null ? m_Parent.TransformPoint(v) : v;
	}
	public Vector3 InverseTransformPoint(Vector3 _position)
	{
		Vector3 v = Quaternion.Inverse(m_Rot) * ((m_Parent != null ? m_Parent.InverseTransformPoint(_position) : _position) - m_Pos);
		return new Vector3(v.x / m_Scale.x, v.y / m_Scale.y, v.z / m_Scale.z);
	}
	public Matrix4x4 worldToLocalMatrix => Matrix4x4.Of(InverseTransformPoint);
}
