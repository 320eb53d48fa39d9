using UnityEngine;

/// <summary>
/// Create an equipment inventory and equip the listed items with a random quality and level.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of items to be equipped, if any.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Equips each listed ID with a random quality and level, adding InvEquipment if the object has
	/// none. Unknown IDs are only logged. The component always removes itself afterwards, even with
	/// no IDs.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equip = GetComponent<InvEquipment>();
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();
			int qualityLimit = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					// Integer Random.Range excludes its upper bound, so quality runs from 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityLimit);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equip.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		Destroy(this);
	}
}
