/*
 * Draws a ribbon trail behind this object. Init fills the position history with the current
 * position and builds the triangles, UVs and optional colors once, for exactly MaxPoints points.
 * Each LateUpdate, AddPosition records the current world position, and UpdateMesh then rebuilds
 * only the vertex positions, plus the colors if any, from that history. Vertices are stored in
 * local space, so the trail stays where it was drawn in the world while the object moves on.
 * m_MeshFilter must be assigned before Awake runs Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class PRISAVEXCustomLineRenderer : MonoBehaviour {

	/// <summary>
	/// Fixed once Init has run, because the triangles and UVs are built for this many points and
	/// are never rebuilt.
	/// </summary>
	public int MaxPoints;

	public float m_Width = 0.1f;

	public float m_MinDistance = 0.1f;

	public bool UVRepeat = true;

	public bool m_ColorScrolls;

	public Mesh m_Mesh;

	public List<Color> m_ColorList = new List<Color>();

	protected List<Color> VertexColorList = new List<Color>();

	public MeshFilter m_MeshFilter;

	protected List<Vector3> PositionList = new List<Vector3>();

	// Use this for initialization
	void Awake () {
		Init();
	}
	
	void Start () {
	
	}

	void Update () {
	
	}

	public void AddPosition(Vector3 _pos)
	{
		// Index 0 is the newest point, and Init's prefill keeps it present. For example, with
		// m_MinDistance 0.1, a move of 0.05 adds nothing, so the trail stops growing while the
		// object is still.
		if (Vector3.Distance(PositionList[0], _pos) > m_MinDistance)
		{
			PositionList.Insert(0, _pos);
			// Dropping the oldest point keeps the count at MaxPoints, so the 2 * MaxPoints
			// vertices still match the triangles.
			if (PositionList.Count > MaxPoints)
			{
				PositionList.RemoveAt(PositionList.Count - 1);
			}
		}
	}


	void LateUpdate()
	{
		// This runs after every Update, so the head of the trail uses this frame's final position.
		AddPosition(transform.position);
		UpdateMesh();
	}

	public void Init()
	{
		for (int a = 0; a < MaxPoints; a++)
		{
			PositionList.Add(transform.position);
		}

		m_Mesh = new Mesh();

		// Two vertices per point, one each side; quad a joins points a and a+1 (vertices 2a to 2a+3),
		// so MaxPoints must be at least 2; for example, 10 points give 9 quads and 20 vertices.
		m_Mesh.vertices = new Vector3[2 * MaxPoints];

		List<int> _triangleList = new List<int>();
		// Each quad is split into triangles (0,1,2) and (1,3,2), offset by 2a.
		for (int a = 0; a < MaxPoints - 1; a++)
		{
			_triangleList.Add(a * 2 + 0); 
			_triangleList.Add(a * 2 + 1); 
			_triangleList.Add(a * 2 + 2);
			_triangleList.Add(a * 2 + 1);
			_triangleList.Add(a * 2 + 3);
			_triangleList.Add(a * 2 + 2);
		}
		m_Mesh.triangles = _triangleList.ToArray();

		List<Vector2> _uvList = new List<Vector2>();

		for (int a = 0; a < MaxPoints; a++)
		{
			// With UVRepeat, u alternates 0,1,0,1 so the texture repeats once per segment.
			// Otherwise u rises as a/MaxPoints; for example, 4 points give 0, 0.25, 0.5 and 0.75.
			if (UVRepeat)
			{
				_uvList.Add(new Vector2(a % 2, 0.0f));
				_uvList.Add(new Vector2(a % 2, 1.0f));
			}
			else
			{
				_uvList.Add(new Vector2(a / (float)MaxPoints, 0f));
				_uvList.Add(new Vector2(a / (float)MaxPoints, 1f));
			}
		}

		m_Mesh.uv = _uvList.ToArray();


		// Colors cycle by point and are shared by both of a point's vertices; with two colors the
		// points go 0,1,0,1. If the list is empty, no colors are set and UpdateMesh skips colors.
		if (m_ColorList.Count > 0)
		{

			VertexColorList = new List<Color>();
			for (int a = 0; a < MaxPoints; a++)
			{
				VertexColorList.Add(m_ColorList[(a) % m_ColorList.Count]);
				VertexColorList.Add(m_ColorList[(a) % m_ColorList.Count]);
			}

			m_Mesh.colors = VertexColorList.ToArray();

		}
		m_MeshFilter.mesh = m_Mesh;

	}

	private void UpdateMesh()
	{

		if (VertexColorList.Count > 0)
		{
			if (m_ColorScrolls)
			{

				// Both inserts copy the same last entry, then the last two entries are removed.
				// Each point's two vertices share a color, so the net effect rotates the colors
				// forward by one point each frame.
				VertexColorList.Insert(0, VertexColorList[VertexColorList.Count - 1]);
				VertexColorList.Insert(0, VertexColorList[VertexColorList.Count - 1]);

				VertexColorList.RemoveAt(VertexColorList.Count - 1);
				VertexColorList.RemoveAt(VertexColorList.Count - 1);
			}

			m_Mesh.colors = VertexColorList.ToArray();
		}

		List<Vector3> _meshpos = new List<Vector3>();
		for (int a = 0; a < PositionList.Count; a++)
		{
			// The head has no earlier point to take a direction from, so its width is set along
			// world up.
			if (a == 0)
			{
				Vector3 _v1 = PositionList[a] + Vector3.up * m_Width * 0.5f;
				Vector3 _v2 = PositionList[a] - Vector3.up * m_Width * 0.5f;

				Vector3 _lv1 = transform.worldToLocalMatrix.MultiplyPoint(_v1);
				Vector3 _lv2 = transform.worldToLocalMatrix.MultiplyPoint(_v2);

				_meshpos.Add(_lv1);
				_meshpos.Add(_lv2);

				continue;
			}
			Vector3 _predelta = PositionList[a] - PositionList[a - 1];
			// Crossing with forward turns the segment 90 degrees in the XY plane; normalized, so
			// every point's two vertices are m_Width apart.
			Vector3 _deltapos = Vector3.Cross(Vector3.forward, _predelta).normalized; 

			Vector3 v1 = PositionList[a] + _deltapos * m_Width * 0.5f;
			Vector3 v2 = PositionList[a] - _deltapos * m_Width * 0.5f;

			// Mesh vertices are in the object's local space. Without this step the whole trail
			// would move with the object.
			Vector3 lv1 = transform.worldToLocalMatrix.MultiplyPoint(v1);
			Vector3 lv2 = transform.worldToLocalMatrix.MultiplyPoint(v2);

			_meshpos.Add(lv1);
			_meshpos.Add(lv2);
		}

		m_Mesh.vertices = _meshpos.ToArray();
	}
}
