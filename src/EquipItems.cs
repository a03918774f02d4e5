using UnityEngine;

/// <summary>
/// This example script will add the specified item to the inventory, and immediately equip it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Item ID to add and equip on start.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Items need an equipment holder, so one is added if the object lacks it.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

            // The int overload of Random.Range excludes the upper bound, so quality is drawn from
            // 0 to 11.
            int maxQual = 12;
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
			    var itemId = itemIDs[i];
				var baseItem = InvDatabase.FindByID(itemId);

				if (baseItem != null)
				{
					var item = new InvGameItem(itemId, baseItem);
				    item.quality = (InvGameItem.Quality) Random.Range(0, maxQual);
			        item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
                    eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemId);
			}
		}
		// The component does one-time setup only and removes itself after Start, even when nothing
		// was equipped.
		Destroy(this);
	}
}
