using UnityEngine;

// Helpers every scene builder uses. Each makes objects the way the Unity editor would have laid them out.
// Prefabs: a template is an ACTIVE object with no parent, parked at SceneKit.Far (far off to the right),
// because the engine stand-in copies active state on Instantiate (a clone of an inactive template would stay
// inactive). Its scripts do run there, out of reach of everything else; GameObject.Find(name) finds the
// template, clones are found through EngineLoop.AllObjects.
public static class SceneKit
{
    // Where prefab templates wait.
    public static readonly Vector3 Far = new Vector3(100000f, 0f, 0f);

    // A GameObject named _name under _parent (null: scene root) at local position _pos on layer _layer.
    public static GameObject Make(string _name, GameObject _parent = null, Vector3 _pos = default(Vector3), int _layer = 0)
    {
        GameObject go = new GameObject(_name);
        if (_parent != null) go.transform.parent = _parent.transform;
        go.transform.localPosition = _pos;
        go.layer = _layer;
        return go;
    }

    // A child object _name under _parent carrying a new component T; returns the component.
    public static T Child<T>(string _name, GameObject _parent, Vector3 _pos = default(Vector3)) where T : Component
    {
        return Make(_name, _parent, _pos).AddComponent<T>();
    }

    // A child UISprite showing sprite _spriteName.
    public static UISprite Sprite(string _name, GameObject _parent, string _spriteName, Vector3 _pos = default(Vector3))
    {
        UISprite s = Child<UISprite>(_name, _parent, _pos);
        s.spriteName = _spriteName;
        return s;
    }

    // A child UILabel with _text.
    public static UILabel Label(string _name, GameObject _parent, string _text, Vector3 _pos = default(Vector3))
    {
        UILabel l = Child<UILabel>(_name, _parent, _pos);
        l.text = _text;
        return l;
    }

    // A button object _name (UISprite _spriteName, no collider) whose UIButton calls _function on _target;
    // the host's `click NAME` sends OnClick to it.
    public static UIButton Button(string _name, GameObject _parent, GameObject _target, string _function,
        Vector3 _pos = default(Vector3), string _spriteName = "button")
    {
        UISprite s = Sprite(_name, _parent, _spriteName, _pos);
        UIButton b = s.gameObject.AddComponent<UIButton>();
        b.target = _target;
        b.functionName = _function;
        return b;
    }

    // A BoxCollider of _size (trigger) on _go.
    public static BoxCollider Box(GameObject _go, Vector3 _size)
    {
        BoxCollider c = _go.AddComponent<BoxCollider>();
        c.size = _size;
        c.isTrigger = true;
        return c;
    }

    // An AudioClip named after the last part of _path, registered for Resources.Load(_path).
    public static AudioClip Clip(string _path)
    {
        AudioClip clip = new AudioClip(_path.Substring(_path.LastIndexOf('/') + 1));
        Resources.Register(_path, clip);
        return clip;
    }

    // A camera object (orthographic, half height _size).
    public static Camera Cam(string _name = "Camera", float _size = 1f)
    {
        Camera cam = Make(_name).AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = _size;
        return cam;
    }

    // A prefab template named _name at Far (see the top), registered for Resources.Load(_path) when given.
    public static GameObject Prefab(string _name, string _path = null)
    {
        GameObject go = Make(_name, null, Far);
        if (_path != null) Resources.Register(_path, go);
        return go;
    }

    // What the menu and the game load from Resources: AudioManager's sounds, the themes' BGM, and a placeholder
    // prefab a character (its sprite, and the spline trail, trail and particles the fly-by resets). A scene load
    // destroys the templates, so each scene that needs them calls this.
    public static void GameAssets()
    {
        foreach (string path in new[] { AudioManager.SOUND_CLICK, AudioManager.SOUND_SCORE, AudioManager.SOUND_SIZEUP,
            AudioManager.SOUND_SIZEDOWN, AudioManager.SOUND_SPEEDUP, AudioManager.SOUND_SPEEDDOWN, AudioManager.SOUND_GAMEOVER })
            Clip(path);
        foreach (GameThemeBalanceInfo theme in GameBalanceDataManager.Instance.m_ThemeList)
            Clip(theme.BGM);

        foreach (GameCharacterBalanceInfo info in GameBalanceDataManager.Instance.m_CharacterList)
        {
            GameObject ch = Prefab("Character" + info.Index, ImageResourceManager.Instance.GetCharacterPrefabPath(info.Index));
            Sprite("Sprite", ch, ImageResourceManager.Instance.GetCharacterSpriteName(info.Index));
            ch.AddComponent<SplineTrailRenderer>();
            ch.AddComponent<TrailRenderer>().time = 0.5f;
            ch.AddComponent<ParticleSystem>();
        }
    }
}
