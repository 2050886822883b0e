// Stand-in for UnityEngine.Rigidbody. There is no physics: a force changes the velocity as one
// physics step of a 1 kg body would, and nothing moves the body.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float drag;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Engine.FrameTime;
		}

		/// <summary>Spin is not simulated.</summary>
		public void AddTorque(Vector3 torque)
		{
		}

		public void SetMaxAngularVelocity(float value)
		{
		}
	}
}
