// Stand-in for the Unity engine (UnityEngine): Vector2, Vector3, Quaternion, Matrix4x4, Color, Color32, Rect, Mathf, Random.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float _x, float _y) { x = _x; y = _y; }
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public float sqrMagnitude => x * x + y * y + z * z;
	public float magnitude => (float)Math.Sqrt(sqrMagnitude);
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static float Distance(Vector3 _a, Vector3 _b) => (_a - _b).magnitude;
	public static float Dot(Vector3 _a, Vector3 _b) => _a.x * _b.x + _a.y * _b.y + _a.z * _b.z;
	public static Vector3 Cross(Vector3 _a, Vector3 _b) => new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x);
	public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) => _a + (_b - _a) * Mathf.Clamp01(_t);
	public static Vector3 Scale(Vector3 _a, Vector3 _b) => new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z);
	public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
	public static Vector3 operator -(Vector3 _a, Vector3 _b) => new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
	public static Vector3 operator -(Vector3 _a) => new Vector3(-_a.x, -_a.y, -_a.z);
	public static Vector3 operator *(Vector3 _a, float _d) => new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
	public static Vector3 operator *(float _d, Vector3 _a) => _a * _d;
	public static Vector3 operator /(Vector3 _a, float _d) => new Vector3(_a.x / _d, _a.y / _d, _a.z / _d);
	public static bool operator ==(Vector3 _a, Vector3 _b) => (_a - _b).sqrMagnitude < 9.99999944E-11f;
	public static bool operator !=(Vector3 _a, Vector3 _b) => !(_a == _b);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	public static Quaternion AngleAxis(float _angle, Vector3 _axis)
	{
		Vector3 n = _axis.normalized;
		float h = _angle * Mathf.Deg2Rad * 0.5f, s = Mathf.Sin(h);
		return new Quaternion(n.x * s, n.y * s, n.z * s, Mathf.Cos(h));
	}
	public static Quaternion Inverse(Quaternion _q) => new Quaternion(-_q.x, -_q.y, -_q.z, _q.w);
	public static Quaternion FromToRotation(Vector3 _from, Vector3 _to)
	{
		Vector3 f = _from.normalized, t = _to.normalized, c = Vector3.Cross(f, t);
		float d = Vector3.Dot(f, t);
		if (d < -0.99999f) return AngleAxis(180f, Vector3.Cross(f, Mathf.Abs(f.y) > 0.9f ? Vector3.right : Vector3.up));
		float m = (float)Math.Sqrt(c.sqrMagnitude + (1 + d) * (1 + d));
		return new Quaternion(c.x / m, c.y / m, c.z / m, (1 + d) / m);
	}
	public static Quaternion operator *(Quaternion _a, Quaternion _b) => new Quaternion(
		_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y, _a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
		_a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w, _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
	public static Vector3 operator *(Quaternion _q, Vector3 _v)
	{
		var u = new Vector3(_q.x, _q.y, _q.z);
		Vector3 t = 2f * Vector3.Cross(u, _v);
		return _v + _q.w * t + Vector3.Cross(u, t);
	}
}

// Row-major affine matrix; only what transforms need.
public struct Matrix4x4
{
	float[] m;
	internal static Matrix4x4 Of(Func<Vector3, Vector3> _map)
	{
		Vector3 o = _map(Vector3.zero), a = _map(Vector3.right) - o, b = _map(Vector3.up) - o, c = _map(Vector3.forward) - o;
		return new Matrix4x4 { m = new[] { a.x, b.x, c.x, o.x, a.y, b.y, c.y, o.y, a.z, b.z, c.z, o.z } };
	}
	/// <summary>
	/// MultiplyPoint adds the translation and never divides by w, so it matches Unity only for
	/// affine matrices, which are the only kind that Of builds; a default Matrix4x4 has no array
	/// and throws NullReferenceException here, while Unity's default is all zeros.
	/// </summary>
	public Vector3 MultiplyPoint(Vector3 _v) => new Vector3(Row(0, _v), Row(4, _v), Row(8, _v));
	float Row(int _i, Vector3 _v) => m[_i] * _v.x + m[_i + 1] * _v.y + m[_i + 2] * _v.z + m[_i + 3];
}

public struct Color
{
	public float r, g, b, a;
	public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
	public Color(float _r, float _g, float _b) : this(_r, _g, _b, 1f) { }
	public static Color black => new Color(0, 0, 0);
	public static Color white => new Color(1, 1, 1);
	/// <summary>
	/// Components are compared exactly here, unlike Unity, whose Color equality treats colours that
	/// differ by a tiny amount as equal.
	/// </summary>
	public static bool operator ==(Color _x, Color _y) => _x.r == _y.r && _x.g == _y.g && _x.b == _y.b && _x.a == _y.a;
	public static bool operator !=(Color _x, Color _y) => !(_x == _y);
}

public struct Color32
{
	public byte r, g, b, a;
	public Color32(byte _r, byte _g, byte _b, byte _a) { r = _r; g = _g; b = _b; a = _a; }
	static byte B(float _v) => (byte)Math.Round(Mathf.Clamp01(_v) * 255f);
	public static implicit operator Color32(Color _c) => new Color32(B(_c.r), B(_c.g), B(_c.b), B(_c.a));
	public static implicit operator Color(Color32 _c) => new Color(_c.r / 255f, _c.g / 255f, _c.b / 255f, _c.a / 255f);
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }
}

public static class Mathf
{
	public const float PI = (float)Math.PI, Deg2Rad = PI / 180f;
	public static float Clamp(float _v, float _min, float _max) => _v < _min ? _min : _v > _max ? _max : _v;
	public static int Clamp(int _v, int _min, int _max) => _v < _min ? _min : _v > _max ? _max : _v;
	public static float Clamp01(float _v) => Clamp(_v, 0f, 1f);
	public static float Sin(float _f) => (float)Math.Sin(_f);
	public static float Cos(float _f) => (float)Math.Cos(_f);
	public static float Abs(float _f) => Math.Abs(_f);
	public static float Min(float _a, float _b) => _a < _b ? _a : _b;
	public static int Min(int _a, int _b) => _a < _b ? _a : _b;
	public static float Max(float _a, float _b) => _a > _b ? _a : _b;
	public static int Max(int _a, int _b) => _a > _b ? _a : _b;
	public static float Lerp(float _a, float _b, float _t) => _a + (_b - _a) * Clamp01(_t);
}

public static class Random
{
	static System.Random s_Rng = new System.Random();
	/// <summary>
	/// NextDouble never returns 1, so _max itself is never produced, unlike Unity, whose float
	/// Range includes the maximum.
	/// </summary>
	public static float Range(float _min, float _max) => _min + (float)s_Rng.NextDouble() * (_max - _min);
	public static int Range(int _min, int _max) => _max <= _min ? _min : s_Rng.Next(_min, _max);
}
