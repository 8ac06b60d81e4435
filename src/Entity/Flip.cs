namespace Entity {

	/// <summary>
	/// Carta che si gira: fronte e retro sono carte Media ("Type": "Flip").
	/// </summary>
	public class Flip {
		public Media Front;
		public Media Back;
	}
}
