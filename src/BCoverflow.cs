using UnityEngine;
using System.Collections.Generic;

public class BCoverflow : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Menu/Coverflow";

	private List<Episode> episodes;
	private List<BPreview> listBPreviews;
	
	public CCoverflow controller;

	public BCoverflow(List<Episode> episodes) {
		this.episodes = episodes;
		listBPreviews = new List<BPreview>();
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		GameObject root = GameObject.FindGameObjectWithTag("UIRoot");
		// Creates the previews and their credits
		createPreviews(root);

		// Prepares the coverflow
		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CCoverflow>();
		
		// Creates the views of covers in Coverflow
		createCoversView();

		return null;
	}

	private void createPreviews(GameObject parent) {

		foreach(Episode episode in episodes) {

			// **** Creates preview ***
			BPreview bPreview = new BPreview(
				episode.Title, 
				episode.Description,
				episode.SrcCover,
				episode.AssetBundle,
				episode.ID);
			GameObject preview = bPreview.CreatePrefab(parent, "preview" + episode.ID, 1, null);

			// Add in the preview list
			listBPreviews.Add(bPreview);

			// **** Sets up the credits of preview ***
			if (episode.Credits != null) {
				BCredits bCredits = new BCredits(episode.Credits);
				GameObject credits = bCredits.CreatePrefab(parent, "CreditsStory" + episode.ID, 1, null);

				bPreview.setViewCredit(credits);
			}
		}
	}

	private void createCoversView() {

		BViewCover bViewCover;
		
		// Creates a parent view ****
		GameObject parentViewCover = controller.transform.FindChild("Views").gameObject;
		
		int i = 1;
		foreach(BPreview bPreview in listBPreviews) {
			// **** Creates the images of ViewCover ***
			bViewCover = new BViewCover(bPreview.SrcCover, bPreview.prefab);
			GameObject parentView = bViewCover.CreatePrefab(parentViewCover, (i++).ToString("D2"), 1, null);
			
			// **** Adds the view in the list of coverflow ****
			controller.SendMessage("AddReferenceViewCover", parentView);
		}
	}
}
