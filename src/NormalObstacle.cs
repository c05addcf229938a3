/*
 * Static obstacle with a gap between a top and a bottom part. Init places the parts around the
 * hole center and may show one random item in the gap. Process runs every fixed step regardless of
 * game state; it reports the pass to GamePlayManager once and destroys the object when it is 5
 * units behind the character.
 */
using System;
using UnityEngine;

public class NormalObstacle : MonoBehaviour
{
    public GameObject TopObject;
    public GameObject BotObject;
    public GameObject[] m_ItemList;

    protected bool m_PassedPlayer;

    void Start()
    {
    }
    void Update()
    {

    }
    void FixedUpdate()
    {
        Process(Time.deltaTime);
    }
    public virtual void Init(float _holeycenterpos, float _holesize)
    {
        float _floorcolorbrightness = UnityEngine.Random.Range(0.0f, 1.0f);
        Color _colorcolor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1.0f);

        float _topholeypos = _holeycenterpos + _holesize / 2;
        float _botholeypos = _holeycenterpos - _holesize / 2;

        // Parts sit 5 units beyond the hole edges; center 1 and size 2 put the top at 7 and the
        // bottom at -5.
        TopObject.transform.localPosition = new Vector3(0, _topholeypos + 5, 0);
        BotObject.transform.localPosition = new Vector3(0, _botholeypos - 5, 0);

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
            // With int bounds Random.Range excludes the upper bound, so the index always fits; an
            // empty list cannot be indexed here.
            GameObject _itemobj = m_ItemList[UnityEngine.Random.Range(0, m_ItemList.Length)];
            _itemobj.gameObject.SetActive(true);
            _itemobj.transform.localPosition = new Vector3(0, _holeycenterpos, 0);
        }
    }
    public virtual void Process(float _deltatime)
    {
        // Destroy takes effect at the end of the frame, so the pass check below still runs on this
        // call.
        if (transform.position.x < GamePlayManager.Instance.m_Character.transform.position.x - 5)
        {
            Destroy(gameObject);
        }

        if (!m_PassedPlayer)
        {
            if (transform.position.x < GamePlayManager.Instance.m_Character.transform.position.x)
            {
                m_PassedPlayer = true;
                GamePlayManager.Instance.PassedObstacle();
            }
        }
    }
}
