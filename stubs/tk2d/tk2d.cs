// Stand-in for 2D Toolkit (tk2d) sprites and text: plain components that keep what the scripts set.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dTiledSprite : tk2dBaseSprite
{
    public Vector2 dimensions = new Vector2(50, 50);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
