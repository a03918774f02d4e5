using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This example script will equip an item from the global inventory when its collider gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Items are drawn only from the first database in InvDatabase.list. When it is empty, the
		// equipment stays unchanged.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

        int maxQual = 12;
        // The int overload excludes the upper bound, so id is always a valid index.
        int id = Random.Range(0, items.Count);
		var bi = items[id];
		var item = new InvGameItem(id, bi);
	    item.quality = (InvGameItem.Quality) Random.Range(0, maxQual);
        item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
        equipment.Equip(item);
	}
}
