// Stand-in for the NGUI widget library (UISprite, UILabel, UIButton, NGUITools, Localization): plain
// components that keep what the scripts set; there is no atlas, font or renderer.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1f;

    public void MakePixelPerfect() { }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

// As NGUI's button message: a click calls functionName on target.
public class UIButton : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (target != null && !string.IsNullOrEmpty(functionName)) target.SendMessage(functionName);
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject _go, bool _state)
    {
        if (_go != null) _go.SetActive(_state);
    }

    public static bool GetActive(GameObject _go)
    {
        return _go != null && _go.activeSelf && _go.activeInHierarchy;
    }

    // Both ends included, as in NGUI.
    public static int RandomRange(int _min, int _max)
    {
        if (_min >= _max) return _min;
        return Random.Range(_min, _max + 1);
    }
}

public static class Localization
{
    static string m_Language;

    public static string language
    {
        get { return m_Language; }
        set { m_Language = value; Debug.Log("Localization: " + value); }
    }
}
