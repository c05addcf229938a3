/*
 * Builds sprite names and Resources paths from an index or a flag. The single instance is created
 * on first use.
 */
using UnityEngine;

/// <summary>
/// 스프라이트 이름과 캐릭터 프리팹 경로
/// </summary>
public class ImageResourceManager
{
    private static ImageResourceManager instance;

    public static ImageResourceManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ImageResourceManager();
            }
            return instance;
        }
    }

    public string GetSoundUI(bool _flag)
    {
        return _flag ? "ui_sound_on" : "ui_sound_off";
    }

    public string GetCharacterSpriteName(int _index)
    {
        return "character_" + _index;
    }

    public string GetCharacterLockSpriteName(int _index)
    {
        return "character_lock_" + _index;
    }

    // 빈 슬롯
    public string GetCharacterNoneSpriteName()
    {
        return "character_none";
    }

    public string GetCharacterBGSpriteName(int _index)
    {
        // The index is not used: every slot gets the same background sprite name.
        return "ui_slot_bg";
    }

    public string GetCharacterBGLockSpriteName()
    {
        return "ui_slot_bg_lock";
    }

    // Resources 경로
    public string GetCharacterPrefabPath(int _index)
    {
        // Index 3 gives Character/Character3, which GamePlayManager passes to Resources.Load.
        return "Character/Character" + _index;
    }
}
