// Stand-in for NGUI's inventory example: InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Poor, Worn, Plain, Sturdy, Fine, Good, Superior, Rare, Exquisite, Epic, Mythic, Legendary }

	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) { this.baseItem = baseItem; }
}

// An enabled database is in `list`.
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	// The first item with that id in any enabled database.
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

// One item per slot.
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[4];

	// Puts the item into its base item's slot; returns the item that was there.
	public InvGameItem Equip(InvGameItem item) { return item != null && item.baseItem != null ? Replace(item.baseItem.slot, item) : item; }

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem prev = GetItem(slot);
		mItems[(int)slot] = item;
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return mItems[(int)slot];
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
}
