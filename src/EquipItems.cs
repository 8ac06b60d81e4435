using UnityEngine;

/// <summary>
/// This tutorial script will automatically equip the specified items when the scene starts.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds InvEquipment when the object has none.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Quality is drawn from 0 to 11, since the int Range excludes its maximum.
			int count = 12;

			// Place items
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				// Item ID to place
				int itemID = itemIDs[i];

				// Find the base item
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					// Create the item
					InvGameItem item = new InvGameItem(itemID, baseItem);

					// Randomize its quality
					item.quality = (InvGameItem.Quality)Random.Range(0, count);

					// As well as its level
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

					// Equip it
					eq.Equip( item );
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Runs once: the component removes itself afterwards, even when itemIDs is null or empty.
		Destroy(this);
	}
}
