/*
 * Controls the player. While the game is playing, holding the mouse button pushes the vertical
 * speed up, and releasing it pulls the speed down. Movement happens only when Process is called:
 * it moves the player by m_MoveSpeed and turns the sprite along that velocity. Triggers on named
 * layers end the game or change size and speed, and each one notifies testgamemanager.
 */
using UnityEngine;
using System.Collections;

public class testscript : MonoBehaviour {

	public tk2dSprite m_Sprite;

	public Vector3 m_MoveSpeed;

	public float m_UpForce = 9.8f;

	public float m_MaxUpDownSpeed = 4.9f;

	public float m_DownForce = -9.8f;

	public float MaxSize = 3f;

	public float MinSize = 0.5f;

	public float MaxXSpeed = 3f;

	public float MinXSpeed = 0.6f;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (testgamemanager.instance.IsPlaying())
		{
			if (Input.GetMouseButton (0))
			{
				AddUpDownSpeed (m_UpForce * Time.deltaTime);
			}
			else
			{
				AddUpDownSpeed (m_DownForce * Time.deltaTime);
			}
		}
	}

	void FixedUpdate()
	{

	}

	public void Process(float _timer)
	{
		ProcessMovement (Time.deltaTime);
	}

	public void AddUpDownSpeed(float _speed)
	{
		// At deltaTime 0.02 with m_UpForce 9.8 the speed grows by 0.196 per frame, so it takes 25
		// frames to go from 0 to the 4.9 cap.
		m_MoveSpeed.y = Mathf.Clamp (_speed + m_MoveSpeed.y, -m_MaxUpDownSpeed, m_MaxUpDownSpeed);
	}

	public void ProcessMovement(float _deltatime)
	{
		transform.position += (m_MoveSpeed * _deltatime);
		// Pointing the sprite's right axis along the velocity tilts it up or down with the climb.
		m_Sprite.transform.right = m_MoveSpeed.normalized;
	}

	void OnTriggerEnter(Collider _col)
	{
		if (_col.gameObject.layer == LayerMask.NameToLayer ("Obstacle"))
		{
			testgamemanager.instance.ShowGameOver ();
		}
		if (_col.gameObject.layer == LayerMask.NameToLayer ("speedup"))
		{
			ChangeSpeed (0.5f);
			testgamemanager.instance.SpeedUp ();
		}
		if (_col.gameObject.layer == LayerMask.NameToLayer ("speeddown"))
		{
			ChangeSpeed(-0.5f);
			testgamemanager.instance.SpeedDown ();
		}
		if (_col.gameObject.layer == LayerMask.NameToLayer ("sizeup"))
		{
			ChangeSize (0.5f);
			testgamemanager.instance.SizeUp ();
		}
		if (_col.gameObject.layer == LayerMask.NameToLayer ("sizedown"))
		{
			ChangeSize (-0.5f);
			testgamemanager.instance.SizeDown ();
		}
	}

	public void ChangeSize(float _add)
	{
		var _curscale = transform.localScale.x;
		_curscale = Mathf.Clamp (_curscale + _add, MinSize, MaxSize);

		// The running resize is stopped first so two coroutines can't drive the scale at once.
		// Stopping by name works only because the coroutine was started by name.
		StopCoroutine ("IEChangeSize");
		StartCoroutine ("IEChangeSize", _curscale);


	}


	protected IEnumerator IEChangeSize(float _to)
	{
		float _curscale = transform.localScale.x;

		float _timer = 0f;

		while (_timer < 1f)
		{
			_timer += Time.deltaTime;

			// Each step closes part of the remaining gap, equal to the accumulated time. At timer
			// 0.5, half of the gap left is covered. The loop ends after about one second in total.
			_curscale += (_to - _curscale) * _timer;

			transform.localScale = Vector3.one * _curscale;
			yield return new WaitForFixedUpdate();
		}

		yield break;
	}

	public void ChangeSpeed(float _speed)
	{
		var _curspeed = m_MoveSpeed.x;
		// Clamping keeps the speed within MinXSpeed and MaxXSpeed. For example, 2.8 + 0.5 becomes
		// 3, and a later speed-up leaves it at 3.
		_curspeed = Mathf.Clamp (_curspeed + _speed, MinXSpeed, MaxXSpeed);
		m_MoveSpeed.x = _curspeed;
	}

}
