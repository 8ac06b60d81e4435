/*
 * Builds a credits panel from a list of people. It instances the panel, then adds one person item
 * per entry under the panel's first child, filling each item's name, title, description and
 * colour.
 */
using UnityEngine;
using System.Collections.Generic;

public class BCredits : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Menu/Credits/CreditsStory";

	private const string PATH_ITEM = "DataDriven/Menu/Credits/Person";

	private List<Person> persons;

	public BCredits(List<Person> persons) {
		this.persons = persons;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) {
		GameObject credits = instancePrefab(parent, PATH_PREFAB, true);
		// Places the panel 25 units below its parent's origin.
		credits.transform.localPosition = new Vector3(0f, -25f, 0f);
		credits.name = name;

		// instancePrefab has just stored the panel in prefab, so this is the panel's first child.
		GameObject people = prefab.transform.GetChild(0).gameObject;
		// Build the item for each p
		GameObject item;
		foreach (Person p in persons) {
			item = instancePrefab(people, PATH_ITEM, true);
			CPerson cPerson = item.GetComponent<CPerson>();
			cPerson.setInfo(p.Name, p.Title, p.Description, p.Color);
		}

		return credits;
	}
}
