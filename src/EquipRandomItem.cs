using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is just an example scritp showing how easy it is to create something equippable.
/// Obviously in a real game you would have an inventory system that would keep track of items the
/// player owns and the items' item ID to find the appropriate InvBaseItem from the database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database list.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int count = 12;

		// Random item ID, quality, and level
		int id = Random.Range(0, items.Count);
		InvBaseItem bi = items[id];
		InvGameItem ig = new InvGameItem(id, bi);
		ig.quality = (InvGameItem.Quality)Random.Range(0, count);
		ig.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

		// Tell the inventory to equip this new item
		equipment.Equip(ig);
	}
}
