/*
 * Keeps this object at a fixed offset from the gameplay camera, reapplied every frame.
 */
using UnityEngine;

public class GamePlayCameraFollowParticle : MonoBehaviour
{
    protected Camera cam;
    public Vector3 deltapos;

    void Start()
    {
        cam = GamePlayManager.Instance.m_Camera;
    }

    void Update()
    {
        transform.position = cam.transform.position + deltapos;
    }
}
