// Stand-in for UnityEngine.ContactPoint.
namespace UnityEngine
{
	public struct ContactPoint
	{
		public Vector3 point;
	}
}
