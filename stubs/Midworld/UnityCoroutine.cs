// Stand-in for Midworld.UnityCoroutine: a base for work objects that say when they are done.
namespace Midworld
{
	public class UnityCoroutine
	{
		public bool isDone { get; protected set; }
	}
}
