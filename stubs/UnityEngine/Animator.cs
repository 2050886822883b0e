// Stand-in for UnityEngine.Animator; nothing is animated.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
	}
}
