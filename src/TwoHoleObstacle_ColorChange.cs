/*
 * TwoHoleObstacle variant that runs the base layout, then tints the top, middle and bottom tiled
 * sprites with one shared random opaque color.
 */
using System;
using UnityEngine;

public class TwoHoleObstacle_ColorChange : TwoHoleObstacle
{
    public override void Init(float _holeycenterpos1, float _holeycenterpos2, float _holesize)
    {
        base.Init(_holeycenterpos1, _holeycenterpos2, _holesize);
        float _floorcolorbrightness = UnityEngine.Random.Range(0.0f, 1.0f);
        Color _colorcolor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1.0f);
        // Coloring leaves the positions and tile dimensions set by base.Init unchanged.
        TopObject.color = _colorcolor;
        BotObject.color = _colorcolor;
        MidObject.color = _colorcolor;
    }
}
