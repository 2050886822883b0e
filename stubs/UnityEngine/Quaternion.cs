// Stand-in for UnityEngine.Quaternion: only the identity is used, and rotation is not applied.
namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}
}
