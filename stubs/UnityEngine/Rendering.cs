// Stand-in for the Unity engine (UnityEngine): Camera, renderers, Mesh, ParticleSystem and Texture2D (with a real PNG encoder).
// Nothing is drawn: the "screen" that ReadPixels reads is cleared to Camera.main's background colour.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine;

public class Camera : Behaviour
{
	public float orthographicSize = 5f;
	public bool orthographic;
	public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0.02f);
	float m_Aspect;
	public float aspect { get => m_Aspect > 0 ? m_Aspect : Screen.width / (float)Screen.height; set => m_Aspect = value; }
	// The first active, enabled camera.
	public static Camera main => EngineLoop.s_Objects.Find(g => g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();
}

public class Renderer : Component
{
	public bool enabled = true;
}

public class LineRenderer : Renderer
{
	Vector3[] m_Positions = new Vector3[2];
	public void SetVertexCount(int _count) => Array.Resize(ref m_Positions, _count);
	public void SetPosition(int _index, Vector3 _position)
	{
		if (_index < 0 || _index >= m_Positions.Length) Debug.LogError("LineRenderer.SetPosition index out of bounds!");
		else m_Positions[_index] = _position;
	}
	// Stand-in read-back.
	public Vector3 GetPosition(int _index) => m_Positions[_index];
}

public class TrailRenderer : Renderer
{
	public float time = 5f;
}

public class MeshFilter : Component
{
	public Mesh mesh;
}

// Checks sizes as Unity does: a bad assignment logs an error and is ignored.
public class Mesh : Object
{
	Vector3[] m_Vertices = new Vector3[0];
	int[] m_Triangles = new int[0];
	Vector2[] m_Uv = new Vector2[0];
	Color[] m_Colors = new Color[0];

	public Vector3[] vertices
	{
		get => (Vector3[])m_Vertices.Clone();
		set { if (Ok(Array.TrueForAll(m_Triangles, i => i < value.Length), "vertices is too small for the triangles array")) m_Vertices = (Vector3[])value.Clone(); }
	}
	public int[] triangles
	{
		get => (int[])m_Triangles.Clone();
		set { if (Ok(value.Length % 3 == 0 && Array.TrueForAll(value, i => i < m_Vertices.Length), "triangles: some indices are referencing out of bounds vertices")) m_Triangles = (int[])value.Clone(); }
	}
	public Vector2[] uv
	{
		get => (Vector2[])m_Uv.Clone();
		set { if (Fits(value.Length, "uv")) m_Uv = (Vector2[])value.Clone(); }
	}
	public Color[] colors
	{
		get => (Color[])m_Colors.Clone();
		set { if (Fits(value.Length, "colors")) m_Colors = (Color[])value.Clone(); }
	}
	bool Fits(int _length, string _channel) => Ok(_length == 0 || _length == m_Vertices.Length, _channel + " is out of bounds: it needs to be the same size as the vertices array");
	static bool Ok(bool _ok, string _error)
	{
		if (!_ok) Debug.LogError("Mesh." + _error);
		return _ok;
	}
}

public class ParticleSystem : Component
{
	public bool isPlaying { get; private set; }
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
	/// <summary>
	/// Does nothing in this stub; in Unity, Clear removes the particles that are alive.
	/// </summary>
	public void Clear() { }
}

public class Texture : Object
{
	public int width { get; protected set; }
	public int height { get; protected set; }
}

public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

// 8 bits a channel (RGB24 keeps alpha 1), row 0 at the bottom, as in Unity.
public class Texture2D : Texture
{
	readonly Color[] m_Pixels;
	readonly bool m_Rgb;

	public Texture2D(int _width, int _height) : this(_width, _height, TextureFormat.RGBA32, true) { }
	/// <summary>
	/// _mipmap is ignored and only one level is kept, where Unity builds mipmap levels; ARGB32 is
	/// stored here like RGBA32.
	/// </summary>
	public Texture2D(int _width, int _height, TextureFormat _format, bool _mipmap)
	{
		width = _width;
		height = _height;
		m_Rgb = _format == TextureFormat.RGB24;
		m_Pixels = new Color[_width * _height];
		SetPixels(m_Pixels);
	}

	public Color GetPixel(int _x, int _y) => m_Pixels[Mathf.Clamp(_y, 0, height - 1) * width + Mathf.Clamp(_x, 0, width - 1)];
	public void SetPixel(int _x, int _y, Color _color)
	{
		if (_x < 0 || _y < 0 || _x >= width || _y >= height) return;
		Color c = (Color32)_color;
		if (m_Rgb) c.a = 1f;
		m_Pixels[_y * width + _x] = c;
	}
	public void SetPixels(Color[] _colors)
	{
		for (int i = 0; i < m_Pixels.Length; i++) SetPixel(i % width, i / width, _colors[i]);
	}
	/// <summary>
	/// Empty in this stub, where pixels are used straight from the array; Unity uploads the changed
	/// pixels to the GPU here.
	/// </summary>
	public void Apply() { }

	public void ReadPixels(Rect _source, int _destX, int _destY)
	{
		Camera cam = Camera.main;
		Color bg = cam != null ? cam.backgroundColor : Color.black;
		for (int y = Math.Max(0, (int)_source.y); y < Math.Min(Screen.height, (int)(_source.y + _source.height)); y++)
			for (int x = Math.Max(0, (int)_source.x); x < Math.Min(Screen.width, (int)(_source.x + _source.width)); x++)
				SetPixel(_destX + x - (int)_source.x, _destY + y - (int)_source.y, bg);
	}

	public byte[] EncodeToPNG()
	{
		var raw = new MemoryStream();
		for (int y = height - 1; y >= 0; y--)
		{
			raw.WriteByte(0);
			for (int x = 0; x < width; x++)
			{
				Color32 c = m_Pixels[y * width + x];
				raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, m_Rgb ? 3 : 4);
			}
		}
		var z = new MemoryStream();
		using (var zs = new ZLibStream(z, CompressionLevel.Optimal)) raw.WriteTo(zs);
		var header = new byte[13];
		BinaryPrimitives.WriteInt32BigEndian(header, width);
		BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
		header[8] = 8;
		header[9] = (byte)(m_Rgb ? 2 : 6);
		var png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(png, "IHDR", header);
		Chunk(png, "IDAT", z.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream _s, string _type, byte[] _data)
	{
		var b = new byte[_data.Length + 12];
		BinaryPrimitives.WriteInt32BigEndian(b, _data.Length);
		Encoding.ASCII.GetBytes(_type, 0, 4, b, 4);
		_data.CopyTo(b, 8);
		uint crc = 0xFFFFFFFF;
		for (int i = 4; i < b.Length - 4; i++)
		{
			crc ^= b[i];
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(b.Length - 4), ~crc);
		_s.Write(b);
	}
}
