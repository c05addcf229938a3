using UnityEngine;
using System.Collections.Generic;

public class linetest : MonoBehaviour {

	public LineRenderer line;

	List<Vector3> pos = new List<Vector3>();


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The newest position goes first and the list is capped at 50, so the LineRenderer needs
		// room for 50 positions.
		pos.Insert(0, transform.position);
		if (pos.Count > 50)
		{
			pos.RemoveAt(pos.Count - 1);
		}
		for (int a = 0; a < pos.Count; a++)
		{
			line.SetPosition(a, pos[a]);
		}
	}
}
