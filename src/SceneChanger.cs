/*
 * Counts elapsed time and loads the scene at ChangeSceneIndex once more than SceneChangeDelay
 * seconds have passed.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour
{
    public int ChangeSceneIndex;
    public float SceneChangeDelay = 0.5f;
    protected float m_Timer;
    private void Update()
    {
        m_Timer += Time.deltaTime;

        if (m_Timer > SceneChangeDelay)
        {
            Application.LoadLevel(ChangeSceneIndex);
        }
    }
}
