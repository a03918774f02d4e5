using UnityEngine;

/// <summary>
/// This script can be attached to equipment slots.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Without equipment, the slot appears empty and Replace hands the item straight back, so
	/// nothing gets stored.
	/// </summary>
	public InvEquipment equipment;
	/// <summary>
	/// The equipment slot this UI element reads and writes.
	/// </summary>
	public InvBaseItem.Slot slot;
	
	/// <summary>
	/// What item does this slot contain?
	/// </summary>
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Wield the specified item
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
