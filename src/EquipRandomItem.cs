using UnityEngine;

/// <summary>
/// Attach this script to a button and it will equip a new item on top of the current one when pressed.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Draws only from the first database in InvDatabase.list. If that database has no items,
		// the click does nothing.
		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;
		int qualityLimit = 12;

		// Pick a random database item
		int index = Random.Range(0, items.Count);
		// The list index also becomes the new item's ID.
		InvBaseItem baseItem = items[index];

		// Create a new item, give it a random quality and level
		InvGameItem item = new InvGameItem(index, baseItem);
		// Integer Random.Range excludes 12, giving qualities 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityLimit);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip this item
		equipment.Equip(item);
	}
}
