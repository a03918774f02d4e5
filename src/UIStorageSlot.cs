using UnityEngine;

/// <summary>
/// This script can be attached to the storage slots. It inherits from UIItemSlot and links it to UIItemStorage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// With no storage assigned, the slot appears empty and Replace returns the given item
	/// unchanged.
	/// </summary>
	public UIItemStorage storage;
	/// <summary>
	/// Index of the storage entry this UI slot shows and replaces.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// Ask the inventory for the item that would end up in this UI slot.
	/// </summary>
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }
	
	/// <summary>
	/// Helper function that replaces the item this slot is responsible for.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
