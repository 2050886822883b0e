// Stand-in for the Unity player's loop; not Unity API. The host (the example or a test) resets the
// scene, makes prefabs, sets the screen and the touches, and runs the clock frame by frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds a frame lasts; one FixedUpdate and one Update run each frame.</summary>
		public const float FrameTime = 0.02f;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static double time;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Component> toAwake = new List<Component>();
		internal static List<Component> toStart = new List<Component>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Vector2> touches = new List<Vector2>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Ends the scene: an empty one at time 0, a 960 × 640 screen, no touch, PlayerPrefs kept in
		/// prefsFile.</summary>
		public static void Reset(string prefsFile)
		{
			foreach (GameObject obj in scene.ToArray())
			{
				Unload(obj, true);
			}
			toAwake.Clear();
			toStart.Clear();
			toDestroy.Clear();
			invokes.Clear();
			touches.Clear();
			time = 0;
			SetScreen(960, 640);
			PlayerPrefs.Open(prefsFile);
		}

		public static void MakePrefab(GameObject obj)
		{
			foreach (GameObject o in obj.Tree())
			{
				Unload(o, false);
			}
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>The fingers on the screen, in pixels; none lifts them all.</summary>
		public static void Touch(params Vector2[] positions)
		{
			touches.Clear();
			touches.AddRange(positions);
		}

		/// <summary>Runs the scene for the given seconds, frame by frame.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		static void Frame()
		{
			AwakeAll();
			foreach (Component c in toStart.ToArray())
			{
				if (Live(c))
				{
					toStart.Remove(c);
					Call(c, "Start", null);
				}
			}
			foreach (string step in new[] { "FixedUpdate", "Update" })
			{
				foreach (GameObject obj in scene.ToArray())
				{
					foreach (Component c in obj.components.ToArray())
					{
						if (c is MonoBehaviour && Live(c) && !toStart.Contains(c))
						{
							Call(c, step, null);
						}
					}
				}
			}
			time += FrameTime;
			RunInvokes();
			DestroyQueued();
		}

		/// <summary>Awake for every new behaviour in the scene, active or not; Start follows in
		/// its first frame.</summary>
		internal static void AwakeAll()
		{
			while (toAwake.Count > 0)
			{
				Component c = toAwake[0];
				toAwake.RemoveAt(0);
				if (c is MonoBehaviour && c.gameObject.inScene)
				{
					toStart.Add(c);
					Call(c, "Awake", null);
				}
			}
		}

		static bool Live(Component c)
		{
			if (c.destroyed || !c.gameObject.inScene || !c.gameObject.activeInHierarchy || toDestroy.Contains(c))
			{
				return false;
			}
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				if (toDestroy.Contains(t.gameObject))
				{
					return false;
				}
			}
			return !(c is Behaviour) || ((Behaviour)c).enabled;
		}

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in invokes)
				{
					if (i.due <= time + 1e-6 && (next == null || i.due < next.due))
					{
						next = i;
					}
				}
				if (next == null)
				{
					return;
				}
				invokes.Remove(next);
				if (next.target && next.target.gameObject.inScene)
				{
					Call(next.target, next.method, null);
				}
			}
		}

		static void DestroyQueued()
		{
			foreach (Object obj in toDestroy.ToArray())
			{
				GameObject gameObject = obj as GameObject;
				if (gameObject == null)
				{
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove((Component)obj);
					continue;
				}
				gameObject.transform.SetParent(null, true);
				foreach (GameObject o in gameObject.Tree())
				{
					Unload(o, true);
				}
			}
			toDestroy.Clear();
			invokes.RemoveAll(i => i.target.destroyed);
		}

		/// <summary>Takes the object out of the scene; destroyed, it and its components read as
		/// null.</summary>
		static void Unload(GameObject obj, bool destroy)
		{
			obj.inScene = false;
			scene.Remove(obj);
			if (destroy)
			{
				obj.destroyed = true;
				obj.components.ForEach(c => c.destroyed = true);
			}
		}

		/// <summary>Calls the named method of the most-derived type that declares it, private ones
		/// too, with the value when the method takes one.</summary>
		internal static void Call(Component target, string name, object value)
		{
			MethodInfo method;
			string key = target.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = target.GetType(); type != null && method == null; type = type.BaseType)
				{
					method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
