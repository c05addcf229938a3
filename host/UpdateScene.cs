/*
 * Builds the update scene: a default camera, the click sound registered for Resources, and an
 * UpdateAppWindow with background, message and OK button. The OK button's OnClickOk goes to the
 * window's own object, and the window is shown at once.
 */
using UnityEngine;

// Scene 4: the "new version" window; OK opens the store page.
public static class UpdateScene
{
    public static void Build()
    {
        SceneKit.Cam();
        SceneKit.Clip(AudioManager.SOUND_CLICK);
        GameObject root = SceneKit.Make("UpdateAppWindow");
        UpdateAppWindow window = root.AddComponent<UpdateAppWindow>();
        SceneKit.Sprite("Background", root, "popup_bg");
        SceneKit.Label("Message", root, "A new version is out. Please update.", new Vector3(0f, 40f, 0f));
        SceneKit.Button("OkButton", root, root, "OnClickOk", new Vector3(0f, -60f, 0f), "btn_ok");
        window.ShowUI();
    }
}
