// Stand-in for UnityEngine.Object: the base of every scene object and component.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False when null or destroyed, as in Unity.</summary>
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		/// <summary>Copies the object with its children and components into the scene; the copy's
		/// behaviours get Awake at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy();
			copy.transform.localPosition = position;
			Engine.AwakeAll();
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		/// <summary>The components of that type on active objects in the scene.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject obj in Engine.scene)
			{
				if (obj.activeInHierarchy)
				{
					found.AddRange(obj.components.FindAll(c => type.IsInstanceOfType(c)));
				}
			}
			return found.ToArray();
		}

		/// <summary>Removes a GameObject with its children, or one component, at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.toDestroy.Add(obj);
			}
		}

		public override string ToString()
		{
			return name;
		}
	}
}
