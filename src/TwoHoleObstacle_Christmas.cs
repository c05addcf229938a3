/*
 * Passes Init straight to TwoHoleObstacle and adds no behavior of its own.
 */
using UnityEngine;

public class TwoHoleObstacle_Christmas : TwoHoleObstacle
{
    public override void Init(float _holeycenterpos1, float _holeycenterpos2, float _holesize)
    {
        base.Init(_holeycenterpos1, _holeycenterpos2, _holesize);
    }
}
