/*
 * Turns trigger contacts into GamePlayManager calls chosen by the other collider's layer:
 * obstacles trigger the game-over check, and the four pickup layers change speed or size.
 */
using UnityEngine;

public class CharacterCollider : MonoBehaviour
{

    void OnTriggerEnter(Collider _col)
    {
        // Separate ifs rather than else-if, so every layer test runs on each contact.
        if (_col.gameObject.layer == LayerMask.NameToLayer("Obstacle"))
        {
            GamePlayManager.Instance.CheckGameOver();
        }
        if (_col.gameObject.layer == LayerMask.NameToLayer("speedup"))
        {
            GamePlayManager.Instance.SpeedUp();
        }
        if (_col.gameObject.layer == LayerMask.NameToLayer("speeddown"))
        {
            GamePlayManager.Instance.SpeedDown();
        }
        if (_col.gameObject.layer == LayerMask.NameToLayer("sizeup"))
        {
            GamePlayManager.Instance.SizeUp();
        }
        if (_col.gameObject.layer == LayerMask.NameToLayer("sizedown"))
        {
            GamePlayManager.Instance.SizeDown();
        }
    }
}
