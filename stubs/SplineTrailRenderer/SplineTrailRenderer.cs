// Stand-in for the SplineTrailRenderer asset: records the points its trail would pass through
// (there is no mesh to draw).
using System.Collections.Generic;
using UnityEngine;

public class SplineTrailRenderer : MonoBehaviour
{
    public bool emit = true;
    public int PointCount;      // recorded points, for the host's show
    List<Vector3> m_Points = new List<Vector3>();

    // A clone gets its own (empty) trail.
    void Awake() { Clear(); }

    void LateUpdate()
    {
        if (!emit) return;
        Vector3 p = transform.position;
        if (m_Points.Count == 0 || m_Points[m_Points.Count - 1] != p) m_Points.Add(p);
        PointCount = m_Points.Count;
    }

    public void Clear()
    {
        m_Points = new List<Vector3>();
        PointCount = 0;
    }
}
