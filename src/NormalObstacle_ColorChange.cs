/*
 * NormalObstacle variant that tints every sprite in m_ColorChange with one random opaque color. It
 * then lays out the parts and the optional item the same way as the base Init, which it does not
 * call.
 */
using System;
using UnityEngine;

public class NormalObstacle_ColorChange : NormalObstacle
{
    public tk2dBaseSprite[] m_ColorChange;

    public override void Init(float _holeycenterpos, float _holesize)
    {
        float _floorcolorbrightness = UnityEngine.Random.Range(0.0f, 1.0f);
        Color _colorcolor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1.0f);
        // Tinting comes first and touches only the listed sprites; the top and bottom objects
        // change color only if they are in the list.
        for (int _i = 0; _i < m_ColorChange.Length; _i++)
        {
            m_ColorChange[_i].color = _colorcolor;
        }
        float _topholeypos = _holeycenterpos + _holesize / 2;
        float _botholeypos = _holeycenterpos - _holesize / 2;

        // Parts sit 5 units beyond each hole edge, as in the base layout.
        TopObject.transform.localPosition = new Vector3(0, _topholeypos + 5, 0);
        BotObject.transform.localPosition = new Vector3(0, _botholeypos - 5, 0);

        // Half the time no item shows; otherwise one random item appears at the hole center.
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
