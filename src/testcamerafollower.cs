/*
 * Places this object at m_FixPos in LateUpdate, shifted in x only by the target's x plus
 * m_DeltaVector.x, so it follows the target after it has moved.
 */
using UnityEngine;

public class testcamerafollower : MonoBehaviour {

	public Transform target;

	public Vector3 m_FixPos;

	public Vector3 m_DeltaVector;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init(Transform _target)
	{
		target = _target;
	}

	void LateUpdate()
	{
		if (target == null)
		{
			// Only the target is fetched on this frame; the position is first updated on the next
			// one.
			target = GamePlayManager.Instance.m_Character.transform;
		}
		else
		{
			var _finalpos = m_FixPos;
			_finalpos.x += target.transform.position.x + m_DeltaVector.x;
			transform.position = _finalpos;
		} 
	}
}
