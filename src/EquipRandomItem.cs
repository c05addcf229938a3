using UnityEngine;

/// <summary>
/// Equip random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	// Inventory to generate items from
	public InvEquipment equipment;

	/// <summary>
	/// NGUI sends OnClick when this object's collider is clicked.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;

		// Generate a random item from the first inventory database
		var itemList = InvDatabase.list[0].items;
		if (itemList.Count == 0) return;

		// 12 seems to be the maximum quality, disregarding Unique.
		int maxQuality = 12;
		// Integer Random.Range excludes the upper bound, so the index is 0 to Count-1. The empty
		// check above keeps this range non-empty.
		int itemIndex = Random.Range(0, itemList.Count);
		InvBaseItem baseItem = itemList[itemIndex];

		// Create a new InvGameItem (instance of an item in the game)
		InvGameItem item = new InvGameItem(itemIndex, baseItem);

		// Give it a random quality
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);

		// Give it a random item level
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Add the item to the character's inventory
		equipment.Equip(item);
	}
}
