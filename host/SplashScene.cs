/*
 * Build adds a camera, a SceneChanger aimed at scene index 1, and a wave animation root holding
 * the logo and four wave sprites as children.
 */
using UnityEngine;

// Scene 0: the logo bobbing on a wave, then Main after SceneChanger's delay.
public static class SplashScene
{
    public static void Build()
    {
        SceneKit.Cam();
        SceneKit.Make("SceneChanger").AddComponent<SceneChanger>().ChangeSceneIndex = 1;

        GameObject root = SceneKit.Make("NGUIWaveSpriteAnimation");
        NGUIWaveSpriteAnimation wave = root.AddComponent<NGUIWaveSpriteAnimation>();
        wave.m_IconObject = SceneKit.Sprite("Logo", root, "logo").gameObject;
        // Each wave sits m_WaveWidth further right on x, so wave 3 starts at 3 * m_WaveWidth.
        for (int i = 0; i < 4; i++)
            wave.m_WaveSpriteList.Add(SceneKit.Sprite("Wave" + i, root, "wave", new Vector3(i * wave.m_WaveWidth, 0f, 0f)));
    }
}
