// Stand-in for UnityEngine.MonoBehaviour: the engine calls Awake, Start, FixedUpdate and Update by
// name (see Engine), and runs Invoke timers on its clock.
using System;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method, private ones too, after delay seconds of engine time,
		/// unless cancelled or destroyed first.</summary>
		public void Invoke(string methodName, float delay)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + delay });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.target == this);
		}

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
