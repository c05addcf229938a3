/*
 * Obstacle with two gaps, formed by tiled top, middle and bottom pieces around two hole centers.
 * Init places the top and bottom like the single-hole obstacles, centers the middle piece between
 * the holes and sizes its tiles through GetChangedDimension. It may also put one random item in
 * either hole. Process runs every fixed step, reporting the pass once and destroying the object 5
 * units behind the character.
 */
using System;
using UnityEngine;

public class TwoHoleObstacle : MonoBehaviour
{
    public tk2dTiledSprite TopObject;
    public tk2dTiledSprite BotObject;
    public tk2dTiledSprite MidObject;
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
    public virtual void Init(float _holeytopcenter, float _holeybotcenter, float _holesize)
    {

        // Only the outer edges are used here: the top of the upper hole and the bottom of the
        // lower hole.
        float _topholeypos = _holeytopcenter + _holesize / 2;
        float _botholeypos = _holeybotcenter - _holesize / 2;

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

            GameObject _itemobj = m_ItemList[UnityEngine.Random.Range(0, m_ItemList.Length)];
            _itemobj.gameObject.SetActive(true);
            // A second coin flip picks which hole holds the item.
            if (UnityEngine.Random.Range(0.0f, 100.0f) < 50f)
            {
                _itemobj.transform.localPosition = new Vector3(0, _holeytopcenter, 0);
            }
            else
            {
                _itemobj.transform.localPosition = new Vector3(0, _holeybotcenter, 0);
            }
        }

        MidObject.transform.localPosition = new Vector3(0, (_holeybotcenter + _holeytopcenter) / 2.0f, 0);
        // Height of the gap between the inner hole edges; centers 2 and -2 with size 1 give 3.
        float _height = _holeytopcenter - _holeybotcenter - _holesize;
        MidObject.dimensions = GetChangedDimension(_height);
    }
    public virtual void Process(float _deltatime)
    {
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
    protected Vector2 GetChangedDimension(float _height)
    {
        float _orthographicSize = 2;
        float _BannerDefaultWidth = 5;
        float _Mid_defaultsize = 854;

        // 854 / 10 gives 85.4 per unit, so y works out to height × 213.5; a height of 3 gives
        // 640.5, while x stays fixed at 12.
        float _OneOrthoUnitPixelForMid = _Mid_defaultsize / (_BannerDefaultWidth * 2);
        Vector2 _result = new Vector2();
        _result.x = 12;
        _result.y = _height * (_BannerDefaultWidth * 2) / (_orthographicSize * 2) * _OneOrthoUnitPixelForMid;
        return _result;
    }
}
