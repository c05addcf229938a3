// Stand-in for NGUI's inventory example (InvDatabase, InvBaseItem, InvGameItem, InvEquipment).
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

    public int id16;
    public string name;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
    public Slot slot = Slot.None;
}

public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

    public int id;
    public InvBaseItem baseItem;
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;

    public InvGameItem(int _id, InvBaseItem _bi) { id = _id; baseItem = _bi; }

    public string name { get { return quality + " " + baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
    static List<InvDatabase> m_List = new List<InvDatabase>();

    // Live databases, in the order they woke up.
    public static InvDatabase[] list
    {
        get { m_List.RemoveAll(_d => _d == null); return m_List.ToArray(); }
    }

    public List<InvBaseItem> items = new List<InvBaseItem>();

    void Awake() { m_List.Add(this); }

    /// <summary>
    /// FindByID compares the whole argument with each item's id16 and searches every database,
    /// unlike NGUI, which splits a 32-bit id into a database id in the high 16 bits and an item id
    /// in the low 16 bits.
    /// </summary>
    public static InvBaseItem FindByID(int _id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items)
                if (item.id16 == _id) return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    // Indexed by InvBaseItem.Slot.
    public InvGameItem[] equippedItems = new InvGameItem[8];

    // Puts the item in its base item's slot and returns what was there.
    public InvGameItem Equip(InvGameItem _item)
    {
        InvBaseItem.Slot slot = _item.baseItem.slot;
        if (slot == InvBaseItem.Slot.None)
        {
            Debug.LogWarning("Can't equip " + _item.name + ": it has no slot");
            return _item;
        }
        InvGameItem prev = equippedItems[(int)slot];
        equippedItems[(int)slot] = _item;
        Debug.Log("Equipped " + _item.name + " in " + slot);
        return prev;
    }

    public InvGameItem GetItem(InvBaseItem.Slot _slot) { return equippedItems[(int)_slot]; }
}
