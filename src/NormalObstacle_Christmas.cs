/*
 * NormalObstacle variant whose Init repeats the base placement and item logic itself instead of
 * calling base.Init. Passing and cleanup come from NormalObstacle.Process.
 */
using System;
using UnityEngine;

public class NormalObstacle_Christmas : NormalObstacle
{
    public override void Init(float _holeycenterpos, float _holesize)
    {
        float _floorcolorbrightness = UnityEngine.Random.Range(0.0f, 1.0f);
        Color _colorcolor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1.0f);

        float _topholeypos = _holeycenterpos + _holesize / 2;
        float _botholeypos = _holeycenterpos - _holesize / 2;

        // Same layout as the base, with parts 5 units outside the hole edges; center -1 and size 2
        // give 5 and -7.
        TopObject.transform.localPosition = new Vector3(0, _topholeypos + 5, 0);
        BotObject.transform.localPosition = new Vector3(0, _botholeypos - 5, 0);

        // Equal odds of no item or of one random item placed at the hole center.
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
}
