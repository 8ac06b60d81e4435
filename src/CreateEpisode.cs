using UnityEngine;
using LitJson;

/// <summary>
/// Genera l'episodio dai dati del suo asset bundle (ObjectManager): la storia principale dal TextAsset "Story",
/// i punti di interesse su richiesta dal TextAsset col nome del loro ID, una Story o una Matrix secondo il suo "Type".
/// </summary>
public class CreateEpisode : MonoBehaviour {

	private const string MAIN_STORY = "Story";

	void Start () {
		// la vista della storia si aggiunge da sola come radice della barra di navigazione (BehaviorDefault)
		Story story = JsonMapper.ToObject<Story>(Read(MAIN_STORY));
		new BStory(story).CreatePrefab(GameObject.FindGameObjectWithTag("UIRoot"), MAIN_STORY);
	}

	/// <summary>
	/// Costruisce una sola volta, sotto l'oggetto "Points", il punto di interesse con quell'ID.
	/// </summary>
	public void CreatePoint (string name) {
		GameObject points = GameObject.FindGameObjectWithTag("Points");
		if (points.transform.Find(name) != null)
			return;

		string json = Read(name);
		JsonData point = JsonMapper.ToObject(json);
		if (point["Type"].Equals("Matrix"))
			new BMatrix(JsonMapper.ToObject<Matrix>(json)).CreatePrefab(points, name);
		else
			new BStory(JsonMapper.ToObject<Story>(json)).CreatePrefab(points, name);
	}

	private string Read (string asset) {
		return (ObjectManager.Get().assetBundle.Load(asset) as TextAsset).ToString();
	}
}
