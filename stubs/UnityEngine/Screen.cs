// Stand-in for UnityEngine.Screen; the host sets its size with Engine.SetScreen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}
}
