/*
 * MoveObstacle variant that runs the normal setup, then tints every sprite in m_ColorChange with
 * one shared random opaque color.
 */
using System;
using UnityEngine;

public class MoveObstacle_ColorChange : MoveObstacle
{
    public tk2dBaseSprite[] m_ColorChange;

    public override void Init(float _holeycenterpos, float _holesize)
    {
        base.Init(_holeycenterpos, _holesize);

        float _floorcolorbrightness = UnityEngine.Random.Range(0.0f, 1.0f);
        Color _colorcolor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1.0f);
        // Every entry is written without a null check, so each must be assigned.
        for (int _i = 0; _i < m_ColorChange.Length; _i++)
        {
            m_ColorChange[_i].color = _colorcolor;
        }

    }
}
