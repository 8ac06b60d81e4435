using UnityEngine;

/// <summary>
/// Porta la localPosition al target in circa sec secondi lungo l'asse della griglia, frenando all'arrivo.
/// Resta abilitato finché si muove, poi si disabilita e chiama onFinished.
/// </summary>
public class SpringScrollView : MonoBehaviour {

	public delegate void OnFinished();

	private Vector3 start;
	private Vector3 target;
	private float seconds;
	private float elapsed;
	private UIGrid.Arrangement arrangement;
	private OnFinished onFinished;

	void Update () {
		elapsed += Time.deltaTime;
		float t = elapsed >= seconds ? 1f : elapsed / seconds;
		t = 1f - (1f - t) * (1f - t) * (1f - t);

		Vector3 pos = transform.localPosition;
		if (arrangement == UIGrid.Arrangement.Horizontal)
			pos.x = start.x + (target.x - start.x) * t;
		else
			pos.y = start.y + (target.y - start.y) * t;
		transform.localPosition = pos;

		if (elapsed >= seconds) {
			// la callback può avviare un nuovo spring
			OnFinished call = onFinished;
			onFinished = null;
			enabled = false;
			if (call != null)
				call();
		}
	}

	/// <summary>
	/// Se in movimento, arriva subito al target (e chiama onFinished).
	/// </summary>
	public void Finish () {
		if (enabled) {
			elapsed = seconds;
			Update();
		}
	}

	public static SpringScrollView Begin (GameObject go, Vector3 pos, float sec, UIGrid.Arrangement arrangement, OnFinished onFinished) {
		SpringScrollView spring = go.GetComponent<SpringScrollView>();
		if (spring == null)
			spring = go.AddComponent<SpringScrollView>();

		spring.start = go.transform.localPosition;
		spring.target = pos;
		spring.seconds = sec;
		spring.elapsed = 0f;
		spring.arrangement = arrangement;
		spring.onFinished = onFinished;
		spring.enabled = true;
		return spring;
	}
}
