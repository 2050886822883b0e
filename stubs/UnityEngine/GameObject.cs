// Stand-in for UnityEngine.GameObject. A new GameObject joins the scene; Engine.MakePrefab takes
// one out, so that the scene neither runs nor finds it and Instantiate copies it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal bool inScene = true;
		internal List<Component> components = new List<Component>();
		readonly Transform myTransform;

		public GameObject() : this("GameObject")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			myTransform = new Transform();
			myTransform.owner = this;
			components.Add(myTransform);
			Engine.scene.Add(this);
		}

		public Transform transform { get { return myTransform; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Inactive objects are searched too, unlike Unity, whose default skips components on
		/// inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject obj in Tree())
			{
				foreach (Component c in obj.components)
				{
					if (c is T && !c.destroyed)
					{
						found.Add((T)c);
					}
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Awake waits for the engine's next frame or Instantiate here, while Unity runs it inside
		/// AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			Engine.toAwake.Add(component);
			return component;
		}

		/// <summary>Calls the named method on every behaviour of this object, with the value when
		/// the method takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no behaviour handles passes silently here, while Unity's default
			// requires a receiver and logs an error.
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					Engine.Call(c, methodName, value);
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, while Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		/// <summary>This object and all below it, parents first.</summary>
		internal List<GameObject> Tree()
		{
			List<GameObject> all = new List<GameObject> { this };
			for (int i = 0; i < all.Count; i++)
			{
				foreach (Transform child in all[i].transform.children)
				{
					all.Add(child.gameObject);
				}
			}
			return all;
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c != myTransform && !c.destroyed)
				{
					Component clone = c.Clone();
					clone.owner = copy;
					copy.components.Add(clone);
					Engine.toAwake.Add(clone);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy().transform.SetParent(copy.transform, false);
			}
			return copy;
		}
	}
}
