/*
 * Obstacle whose top and bottom parts bounce up and down together, sliding the gap between them.
 * Init places the parts around a hole center and may show one random item in the gap. FixedUpdate
 * calls Process only while GamePlayManager is PLAYING; Process moves everything, reports the pass
 * once and destroys the object when it is 5 units behind the character.
 */
using System;
using UnityEngine;

public class MoveObstacle : MonoBehaviour
{
    public GameObject TopObject;
    public GameObject BotObject;
    public GameObject[] m_ItemList;

    protected bool m_PassedPlayer;
    /// <summary>
    /// Direction flag read and flipped by Process; the parts start out moving down.
    /// </summary>
    protected bool m_MoveDown = true;
    protected float m_MoveSpeed = 1f;
    protected float m_HoleSize = 1f;

    void Start()
    {
    }
    void Update()
    {

    }
    void FixedUpdate()
    {
        if (GamePlayManager.Instance.m_GameState == GamePlayManager.GameState.PLAYING)
        {
            Process(Time.deltaTime);
        }
    }
    public virtual void Init(float _holeycenterpos, float _holesize)
    {
        // Kept for the turning limits in Process.
        m_HoleSize = _holesize;

        float _floorcolorbrightness = UnityEngine.Random.Range(0.0f, 1.0f);
        Color _colorcolor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1.0f);

        float _topholeypos = _holeycenterpos + _holesize / 2;
        float _botholeypos = _holeycenterpos - _holesize / 2;

        // Each part sits 5 units beyond its hole edge; center 0 and size 2 put the top at 6 and
        // the bottom at -6.
        TopObject.transform.localPosition = new Vector3(0, _topholeypos + 5, 0);
        BotObject.transform.localPosition = new Vector3(0, _botholeypos - 5, 0);

        // Half the time no item shows; otherwise all items are hidden and one random item is shown
        // at the hole center.
        if (UnityEngine.Random.Range(0.0f, 100.0f) < 50f)
        {
            foreach (GameObject _obj in m_ItemList)
            {
                _obj.gameObject.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject _obj in m_ItemList)
            {
                _obj.gameObject.SetActive(false);
            }

            Debug.Log("Check");
            GameObject _itemobj = m_ItemList[UnityEngine.Random.Range(0, m_ItemList.Length)];
            _itemobj.gameObject.SetActive(true);
            _itemobj.transform.localPosition = new Vector3(0, _holeycenterpos, 0);
        }
    }
    public virtual void Process(float _deltatime)
    {
        if (!m_PassedPlayer)
        {
            if (transform.position.x < GamePlayManager.Instance.m_Character.transform.position.x)
            {
                m_PassedPlayer = true;
                GamePlayManager.Instance.PassedObstacle();
            }
        }

        float _curmovespeed = m_MoveSpeed;
        if (m_MoveDown)
            _curmovespeed = -_curmovespeed;

        // Parts and items move by the same step, so an item stays inside the gap.
        TopObject.transform.localPosition += Vector3.up * _curmovespeed * Time.deltaTime;
        BotObject.transform.localPosition += Vector3.up * _curmovespeed * Time.deltaTime;
        for (int _i = 0; _i < m_ItemList.Length; _i++)
        {
            if (m_ItemList[_i] != null)
            {
                m_ItemList[_i].transform.localPosition += Vector3.up * _curmovespeed * Time.deltaTime;
            }
        }
        // These limits keep the hole center between size - 5 and 5 - size; for size 2 the gap
        // turns near -3 and 3. The check follows the move, so it can overshoot by one step.
        if (m_MoveDown)
        {
            if (BotObject.transform.localPosition.y < -5 + (m_HoleSize / 2) - 5)
            {
                m_MoveDown = false;
            }
        }
        else
        {
            if (TopObject.transform.localPosition.y > 5 - (m_HoleSize / 2) + 5)
            {
                m_MoveDown = true;
            }
        }

        if (transform.position.x < GamePlayManager.Instance.m_Character.transform.position.x - 5)
        {
            Destroy(gameObject);
        }
    }
}
