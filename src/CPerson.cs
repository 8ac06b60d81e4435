using UnityEngine;

public class CPerson : BaseController {

	public UILabel nameLabel;

	public UILabel titleLabel;

	public UILabel descriptionLabel;

	/// <summary>
	/// Carica nella riga dei credits i dati della persona.
	/// </summary>
	/// <param name="color">Colore della riga, esadecimale "#RRGGBB"; null lascia quello del prefab.</param>
	public void setInfo(string name, string title, string description, string color) {
		nameLabel.text = name;
		titleLabel.text = title;
		descriptionLabel.text = description;
		if (color != null) {
			string hex = color.TrimStart('#');
			Color c = new Color(
				System.Convert.ToInt32(hex.Substring(0, 2), 16) / 255f,
				System.Convert.ToInt32(hex.Substring(2, 2), 16) / 255f,
				System.Convert.ToInt32(hex.Substring(4, 2), 16) / 255f);
			nameLabel.color = c;
			titleLabel.color = c;
			descriptionLabel.color = c;
		}
	}
}
