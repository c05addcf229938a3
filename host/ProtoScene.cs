/*
 * Builds the prototype scene. testgamemanager sits on the camera object and is given the player,
 * the UI objects, sound clips and an obstacle prefab. The player carries a sprite child, a trigger
 * box, a kinematic rigidbody and a 50-point line. The obstacle prefab has a top and bottom wall on
 * the "Obstacle" layer and one pill per kind on the layer of that name. It also adds the
 * pixeltest, classtojson and inventory example objects. Only the clips registered here are
 * available to Resources, since the shared game assets are not loaded in this scene.
 */
using UnityEngine;
using System.Collections.Generic;

// Scene 3: the test* prototype game, linetest, pixeltest, classtojson and NGUI's inventory example.
public static class ProtoScene
{
    public static void Build()
    {
        Camera cam = SceneKit.Cam("Camera", 5f);
        cam.transform.position = new Vector3(0f, 0f, -10f);
        GameObject camGo = cam.gameObject;
        // The manager goes on the camera object because the Pause and Resume buttons target camGo.
        testgamemanager gm = camGo.AddComponent<testgamemanager>();
        gm.m_Camera = cam;

        // Player: sprite child, trigger box, rigidbody; linetest draws its last 50 positions.
        GameObject player = SceneKit.Make("Player");
        testscript ts = player.AddComponent<testscript>();
        ts.m_Sprite = SceneKit.Child<tk2dSprite>("PlayerSprite", player);
        ts.m_MoveSpeed = new Vector3(1f, 0f, 0f);
        SceneKit.Box(player, new Vector3(0.5f, 0.5f, 1f));
        player.AddComponent<Rigidbody>().isKinematic = true;
        LineRenderer line = player.AddComponent<LineRenderer>();
        // The player's line gets 50 vertices.
        line.SetVertexCount(50);
        player.AddComponent<linetest>().line = line;
        gm.m_Player = ts;

        GameObject over = SceneKit.Make("GameOver");
        over.AddComponent<tk2dTextMesh>().text = "GAME OVER";
        gm.m_GameOver = over.AddComponent<testgameover>();
        over.SetActive(false);

        gm.m_ReadyObject = SceneKit.Make("Ready");
        gm.m_ReadyObject.AddComponent<tk2dTextMesh>().text = "TAP TO START";
        gm.m_PauseObject = SceneKit.Button("Pause", null, camGo, "PauseGame", new Vector3(4f, 4f, 0f)).gameObject;
        gm.m_ResumeObject = SceneKit.Button("Resume", null, camGo, "ResumeGame").gameObject;
        // Resume starts hidden, while Pause is visible.
        gm.m_ResumeObject.SetActive(false);
        gm.m_ScoreText = SceneKit.Child<tk2dTextMesh>("Score", null, new Vector3(0f, 4f, 0f));

        gm.m_ScoreSound = SceneKit.Clip(AudioManager.SOUND_SCORE);
        gm.m_SizeUpSound = SceneKit.Clip(AudioManager.SOUND_SIZEUP);
        gm.m_SizeDownSound = SceneKit.Clip(AudioManager.SOUND_SIZEDOWN);
        gm.m_SpeedUpSound = SceneKit.Clip(AudioManager.SOUND_SPEEDUP);
        gm.m_SpeedDownSound = SceneKit.Clip(AudioManager.SOUND_SPEEDDOWN);
        // The background music uses its own path, outside AudioManager's constants.
        gm.m_BGMSound = SceneKit.Clip("Sound/ProtoBGM");

        // Creates a prefab template with an AudioSource, handed to testaudiomanager.
        GameObject source = SceneKit.Prefab("AudioSourcePrefab");
        source.AddComponent<AudioSource>();
        SceneKit.Make("TestAudioManager").AddComponent<testaudiomanager>().m_AudioSource = source;

        // Obstacle: a 10 tall top and bottom part around the hole, and one pill of each kind.
        GameObject obstacle = SceneKit.Prefab("Obstacle");
        testgameobject to = obstacle.AddComponent<testgameobject>();
        // Walls are 0.5 wide and 10 tall; the pills below are 0.3 squares.
        to.TopObject = Part("Top", obstacle, "Obstacle", new Vector3(0.5f, 10f, 1f));
        to.BotObject = Part("Bottom", obstacle, "Obstacle", new Vector3(0.5f, 10f, 1f));
        string[] pills = { "speedup", "speeddown", "sizeup", "sizedown" };
        to.m_ItemList = new GameObject[pills.Length];
        for (int i = 0; i < pills.Length; i++)
        {
            to.m_ItemList[i] = Part("Pill_" + pills[i], obstacle, pills[i], new Vector3(0.3f, 0.3f, 1f));
            to.m_ItemList[i].AddComponent<testitemobject>();
        }
        gm.m_ObstacleObject = obstacle;

        GameObject pixel = SceneKit.Make("Pixel", null, new Vector3(-4f, -4f, 0f));
        pixel.AddComponent<pixeltest>().sprite = pixel.AddComponent<tk2dTiledSprite>();

        SceneKit.Make("ClassToJson").AddComponent<classtojson>();

        InvDatabase db = SceneKit.Make("InvDatabase").AddComponent<InvDatabase>();
        db.items = new List<InvBaseItem> {
            Item(1, "Sword", 1, 10, InvBaseItem.Slot.Weapon),
            Item(2, "Shield", 5, 15, InvBaseItem.Slot.Shield),
            Item(3, "Armor", 10, 20, InvBaseItem.Slot.Body),
            Item(4, "Boots", 1, 5, InvBaseItem.Slot.Boots) };
        GameObject equip = SceneKit.Make("Equipment");
        InvEquipment eq = equip.AddComponent<InvEquipment>();
        equip.AddComponent<EquipItems>().itemIDs = new int[] { 1, 2, 99 };
        SceneKit.Sprite("EquipRandom", null, "button").gameObject.AddComponent<EquipRandomItem>().equipment = eq;
    }

    static GameObject Part(string _name, GameObject _parent, string _layer, Vector3 _size)
    {
        // The layer is looked up by name, so it depends on the layer names HostSession.Start sets;
        // "Obstacle" resolves to 8.
        GameObject go = SceneKit.Make(_name, _parent, Vector3.zero, LayerMask.NameToLayer(_layer));
        go.AddComponent<tk2dSprite>();
        SceneKit.Box(go, _size);
        return go;
    }

    static InvBaseItem Item(int _id, string _name, int _min, int _max, InvBaseItem.Slot _slot)
    {
        InvBaseItem item = new InvBaseItem();
        // Each item gets an id, a name, a level range and a slot.
        item.id16 = _id; item.name = _name; item.minItemLevel = _min; item.maxItemLevel = _max; item.slot = _slot;
        return item;
    }
}
