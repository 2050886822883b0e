// Stand-in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return owner.GetComponentsInChildren<T>();
		}

		/// <summary>
		/// Any string is compared here, while Unity raises an error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string tag)
		{
			return owner.tag == tag;
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}
}
