// Stand-in for UnityEngine.Animation; nothing is animated.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
	}
}
