// Stand-in for UnityEngine.Collision: what the host sends with OnCollisionEnter.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		public Collision(Collider collider, Vector3 point)
		{
			this.collider = collider;
			contacts = new[] { new ContactPoint { point = point } };
		}
	}
}
