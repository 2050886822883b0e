// Stand-in for UnityEngine.Input: the touches that the host sets with Engine.Touch.
namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return new Touch { position = Engine.touches[index] };
		}
	}
}
