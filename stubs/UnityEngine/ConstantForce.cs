// Stand-in for UnityEngine.ConstantForce; nothing applies it, as there is no physics.
namespace UnityEngine
{
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}
}
