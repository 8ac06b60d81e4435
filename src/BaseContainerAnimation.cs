using UnityEngine;

public abstract class BaseContainerAnimation : MonoBehaviour, IContainerAnimation {
	
	// indice della frame correnti visualizzati
	protected int current;

	// numero di frame da visualizzare
	protected int numFrames;

	public abstract bool IsPlaying();
	// true se il container ha consumato il passo, false alla fine: la pagina scorre
	public abstract bool PlayForward();
	public abstract bool PlayReverse();
	public abstract bool PlayVerticalForward();
	public abstract bool PlayVerticalReverse();

	protected bool playAutomatic;

	protected BaseContainerAnimation () {
		playAutomatic = true;
	}

	protected void Awake() {
	
	}

	protected void Start() {
		if (numFrames == 0)
			numFrames = this.transform.childCount;
	}

	/// <summary>
	/// Retituisce true se esisiste una frame successiva.
	/// </summary>
	protected bool HasNext() {
		if (current < numFrames - 1) 
			return true;
		return false;
	}

	protected bool HasPrev() {
		if (current > 0)
			return true;
		return false;
	}

	protected bool Next() {
		if (current < numFrames - 1) {
			current++;
			return true;
		}
		return false;
	}

	protected bool Prev() {
		if (current > 0) {
			current--;
			return true;
		}
		return false;
	}

	public virtual void ReadyForward() {
	}

	public virtual void ReadyBack() {
	}
}
