using UnityEngine;

/// <summary>
/// Inventory slot used for displaying currently equipped items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;		// Source of equipment information
	public InvBaseItem.Slot slot;		// Slot just to mark the icon (it's easier this way than creating custom item icons)

	/// <summary>
	/// With no equipment assigned, the slot shows as empty.
	/// </summary>
	protected override InvGameItem observedItem
	{
		get
		{
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// Without equipment nothing is swapped, and the given item is handed straight back.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
