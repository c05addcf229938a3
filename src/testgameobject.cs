/*
 * Sets up one obstacle and tracks it against the player. Init puts the top and bottom pieces
 * around a gap and, about half the time, shows one random item at the gap centre. Process runs
 * every physics step. It reports the pass to testgamemanager once the obstacle's x is less than
 * the player's, and it destroys the obstacle once it is more than 5 units behind.
 */
using UnityEngine;

public class testgameobject : MonoBehaviour {

	public GameObject TopObject;

	public GameObject BotObject;

	public GameObject[] m_ItemList;

	protected bool m_PassedPlayer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate()
	{
		Process(Time.deltaTime);
	
	}

	public void Init(float _holeycenterpos, float _holesize)
	{
		float _falg = Random.Range (0f, 1f);

		var _bgcolor = new Color (Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0f, 1f), 1f);

		// For centre 2 and size 3 the edges are 3.5 and 0.5, so the pieces go to y 8.5 and -4.5.
		float _to = _holeycenterpos + _holesize / 2f;
		float _bo = _holeycenterpos - _holesize / 2f;

		TopObject.transform.localPosition = new Vector3 (0f, _to + 5f, 0f);
		BotObject.transform.localPosition = new Vector3 (0f, _bo - 5f, 0f);

		// Both branches hide every item first, so at most one item is ever visible.
		if (Random.Range (0f, 100f) < 50f)
		{
			foreach (var item in m_ItemList)
			{
				item.gameObject.SetActive(false);
			}
		}
		else
		{
			foreach (var item in m_ItemList)
			{
				item.gameObject.SetActive(false);
			}

			Debug.Log("Check");
			// The int overload of Random.Range excludes its upper bound, so any index is valid;
			// the list must not be empty.
			var _item = m_ItemList[Random.Range(0, m_ItemList.Length)];

			_item.gameObject.SetActive(true);
			_item.transform.localPosition = new Vector3(0f, _holeycenterpos, 0f);
		}
	}

	public void Process(float _deltatime)
	{

		if (transform.position.x < testgamemanager.instance.m_Player.transform.position.x - 5f)
		{
			Destroy(this.gameObject);
		}

		// The flag limits PassedObstacle to one call per obstacle.
		if (!m_PassedPlayer)
		{
			if (transform.position.x < testgamemanager.instance.m_Player.transform.position.x)
			{
				m_PassedPlayer = true;
				testgamemanager.instance.PassedObstacle();
			}
		}
	}

}
