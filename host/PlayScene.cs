using UnityEngine;

// Scene 2: the game. A camera following the character, GamePlayManager, the character with its trail, each theme's
// obstacle prefabs with pills, the sketchbook rings, particles, score, ready and game-over UI, screenshot overlays.
public static class PlayScene
{
    static readonly Vector3 Wall = new Vector3(0.5f, 10f, 1f);

    public static void Build()
    {
        SceneKit.GameAssets();

        Camera cam = SceneKit.Cam("Camera", 5f);
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.gameObject.AddComponent<testcamerafollower>().m_FixPos = cam.transform.position;

        GamePlayManager gm = SceneKit.Make("GamePlayManager").AddComponent<GamePlayManager>();
        gm.m_Camera = cam;
        GameObject ch = gm.m_Character = SceneKit.Make("Character");
        SceneKit.Box(ch, new Vector3(0.4f, 0.4f, 1f));
        ch.AddComponent<Rigidbody>().isKinematic = true;
        ch.AddComponent<CharacterCollider>();
        PRISAVEXCustomLineRenderer trail = ch.AddComponent<PRISAVEXCustomLineRenderer>();
        trail.MaxPoints = 10;
        trail.m_MeshFilter = ch.AddComponent<MeshFilter>();
        trail.m_ColorList.Add(Color.white);
        trail.m_ColorList.Add(new Color(1f, 1f, 1f, 0.3f));

        gm.m_ScoreLabel = SceneKit.Label("Score", null, "0", new Vector3(0f, 200f, 0f));
        gm.m_ReadyObject = SceneKit.Label("Ready", null, "TAP TO START").gameObject;
        GameObject over = gm.m_GameOverObject = SceneKit.Make("GameOverPanel");
        SceneKit.Button("Retry", over, gm.gameObject, "OnClickRetry", new Vector3(-150f, 0f, 0f));
        SceneKit.Button("Home", over, gm.gameObject, "OnClickHome");
        SceneKit.Button("Share", over, gm.gameObject, "OnClickShare", new Vector3(150f, 0f, 0f));
        over.SetActive(false);

        GameObject fx = SceneKit.Make("Particles");
        fx.AddComponent<GamePlayCameraFollowParticle>().deltapos = new Vector3(9f, 0f, 10f);
        fx.AddComponent<ParticleSystem>().Play();

        // The spiral rings along the top of the sketchbook page, 0.7 apart (SketchBookEffect lays them out).
        SketchBookEffect book = SceneKit.Make("SketchBook").AddComponent<SketchBookEffect>();
        book.m_XDelta = 0.7f;
        for (int i = 0; i < 20; i++) book.m_SpriteList.Add(SceneKit.Child<tk2dSprite>("Ring" + i, book.gameObject).gameObject);

        // One half-transparent overlay a theme, blended into the bottom middle of the screenshot.
        ScreenShotShare shot = SceneKit.Make("ScreenShotShare").AddComponent<ScreenShotShare>();
        Color[] tints = { new Color(1f, 0f, 0f, 0.5f), new Color(0f, 1f, 0f, 0.5f), new Color(0f, 0f, 1f, 0.5f) };
        shot.m_MultiplyTexture = new Texture2D[3];
        gm.m_NormalObstacles = new GameObject[3];
        gm.m_MoveObstacles = new GameObject[3];
        gm.m_TwoHoleObstacles = new GameObject[3];
        for (int t = 0; t < 3; t++)
        {
            Texture2D tex = shot.m_MultiplyTexture[t] = new Texture2D(64, 32);
            tex.name = "Overlay" + (t + 1);
            Color[] px = new Color[64 * 32];
            for (int i = 0; i < px.Length; i++) px[i] = tints[t];
            tex.SetPixels(px);
            tex.Apply();

            // Theme 1 tints its parts (_ColorChange), theme 2 is _Christmas, theme 3 the plain scripts.
            GameObject go = gm.m_NormalObstacles[t] = SceneKit.Prefab("NormalObstacle" + (t + 1));
            NormalObstacle no = t == 0 ? go.AddComponent<NormalObstacle_ColorChange>() : t == 1 ? go.AddComponent<NormalObstacle_Christmas>() : go.AddComponent<NormalObstacle>();
            tk2dSprite top = Part<tk2dSprite>("Top", go, 8, Wall), bot = Part<tk2dSprite>("Bottom", go, 8, Wall);
            no.TopObject = top.gameObject;
            no.BotObject = bot.gameObject;
            no.m_ItemList = Pills(go);
            if (no is NormalObstacle_ColorChange ncc) ncc.m_ColorChange = new tk2dBaseSprite[] { top, bot };

            go = gm.m_MoveObstacles[t] = SceneKit.Prefab("MoveObstacle" + (t + 1));
            MoveObstacle mo = t == 0 ? go.AddComponent<MoveObstacle_ColorChange>() : go.AddComponent<MoveObstacle>();
            top = Part<tk2dSprite>("Top", go, 8, Wall);
            bot = Part<tk2dSprite>("Bottom", go, 8, Wall);
            mo.TopObject = top.gameObject;
            mo.BotObject = bot.gameObject;
            mo.m_ItemList = Pills(go);
            if (mo is MoveObstacle_ColorChange mcc) mcc.m_ColorChange = new tk2dBaseSprite[] { top, bot };

            go = gm.m_TwoHoleObstacles[t] = SceneKit.Prefab("TwoHoleObstacle" + (t + 1));
            TwoHoleObstacle tho = t == 0 ? go.AddComponent<TwoHoleObstacle_ColorChange>() : t == 1 ? go.AddComponent<TwoHoleObstacle_Christmas>() : go.AddComponent<TwoHoleObstacle>();
            tho.TopObject = Part<tk2dTiledSprite>("Top", go, 8, Wall);
            tho.BotObject = Part<tk2dTiledSprite>("Bottom", go, 8, Wall);
            tho.MidObject = Part<tk2dTiledSprite>("Middle", go, 8, Wall);
            tho.MidObject.gameObject.AddComponent<MidHeight>();
            tho.m_ItemList = Pills(go);
        }
    }

    // A part of an obstacle on layer _layer: a trigger box of _size and a component T (its sprite or script).
    static T Part<T>(string _name, GameObject _parent, int _layer, Vector3 _size) where T : Component
    {
        GameObject go = SceneKit.Make(_name, _parent, Vector3.zero, _layer);
        SceneKit.Box(go, _size);
        return go.AddComponent<T>();
    }

    // One pill of each kind (layers 9 speedup, 10 speeddown, 11 sizeup, 12 sizedown); the obstacle's Init shows one or none.
    static GameObject[] Pills(GameObject _parent)
    {
        string[] kinds = { "speedup", "speeddown", "sizeup", "sizedown" };
        GameObject[] items = new GameObject[4];
        for (int i = 0; i < 4; i++)
            items[i] = Part<testitemobject>("Pill_" + kinds[i], _parent, 9 + i, new Vector3(0.3f, 0.3f, 1f)).gameObject;
        return items;
    }

    // Sizes a two-hole obstacle's middle wall collider from the height TwoHoleObstacle.Init gives its tiled sprite
    // (GetChangedDimension: 213.5 pixels a unit), as the wall's art would be in Unity.
    class MidHeight : MonoBehaviour
    {
        void Update()
        {
            GetComponent<BoxCollider>().size = new Vector3(Wall.x, GetComponent<tk2dTiledSprite>().dimensions.y / 213.5f, 1f);
        }
    }
}
