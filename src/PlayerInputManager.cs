/*
 * MonoBehaviour whose Start and Update hooks contain no code.
 */
using UnityEngine;

public class PlayerInputManager : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
