/// <summary>
/// Steps a container's frames forward or back; false means nothing moved.
/// </summary>
public interface IContainerAnimation {

	bool IsPlaying();
	bool PlayForward();
	bool PlayReverse();
	bool PlayVerticalForward();
	bool PlayVerticalReverse();
	void ReadyForward();
	void ReadyBack();
}
