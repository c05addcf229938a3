/*
 * Scrolls a row of background sprites by recycling them. Start lays them out around x = 0. Each
 * LateUpdate then moves the leftmost sprite, once it is 5 units behind the camera, to m_XDelta
 * past the rightmost one.
 */
using System.Collections.Generic;
using UnityEngine;

public class SketchBookEffect : MonoBehaviour
{
    public float m_XDelta;
    public Transform m_Camera;
    public List<GameObject> m_SpriteList = new List<GameObject>();

    void Start()
    {
        if (m_Camera == null)
        {
            m_Camera = GamePlayManager.Instance.m_Camera.transform;
        }
        InitSprites();
    }

    void LateUpdate()
    {
        UpdateSprites();
    }

    void InitSprites()
    {
        for (int _i = 0; _i < m_SpriteList.Count; _i++)
        {
            // Sprites are spaced 0.7 apart and centered on 0; four sprites land at -1.4, -0.7, 0
            // and 0.7.
            m_SpriteList[_i].transform.position = new Vector3(0.7f * (_i - m_SpriteList.Count / 2f), 5, 10);
        }
    }
    void UpdateSprites()
    {
        if (m_Camera != null)
        {
            // At most one sprite moves per frame, and the list needs at least two entries for the
            // rightmost lookup to work.
            if (m_SpriteList[0].transform.position.x < m_Camera.transform.position.x - 5)
            {
                GameObject _gameobject = m_SpriteList[0];
                m_SpriteList.RemoveAt(0);
                _gameobject.transform.position = (m_SpriteList[m_SpriteList.Count - 1].transform.position) + Vector3.right * m_XDelta;
                m_SpriteList.Add(_gameobject);
            }
        }
    }
}
