/*
 * Builds the matrix view: it instances the matrix prefab, sets its title, then builds each level
 * as a numbered child under the controller's page container.
 */
using UnityEngine;

public class BMatrix : BaseBuilder {

	private const string PATH_PREFAB_MATRIX = "DataDriven/Episode/Matrix/Matrix";

	private Matrix matrix;

	private CMatrix controller;

	public BMatrix(Matrix matrix) {
		this.matrix = matrix;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) {

		prefab = instancePrefab(parent, PATH_PREFAB_MATRIX, true);
		prefab.name = name;
		controller = prefab.GetComponent<CMatrix>();
		
		controller.SetInfo(matrix.Title);

		// Creazione dei livelli della carte
		int i = 1;
		foreach (LevelMatrix level in matrix.Levels) {
			BLevelMatrix levelMatrix = new BLevelMatrix(level);
			// Levels go under pageLevels rather than the matrix root, and each gets the default
			// depth.
			levelMatrix.CreatePrefab(controller.pageLevels.gameObject, (i++).ToString("D2"));
		}
		
		return prefab;
	}
}
