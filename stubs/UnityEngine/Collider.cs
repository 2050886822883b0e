// Stand-in for UnityEngine.Collider. The host reports contacts with SendMessage.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}
}
