// Stand-in for UnityEngine.Time, read off the engine's clock (Engine).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.time; } }
	}
}
