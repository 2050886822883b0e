// Stand-in for UnityEngine.Camera: a perspective camera at its position looking along +z.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The camera on the active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
				return obj == null ? null : obj.GetComponent<Camera>();
			}
		}

		/// <summary>The screen point in pixels at z units in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			float halfHeight = screen.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 origin = transform.position;
			return new Vector3(
				origin.x + (screen.x / Screen.width * 2f - 1f) * halfWidth,
				origin.y + (screen.y / Screen.height * 2f - 1f) * halfHeight,
				origin.z + screen.z);
		}
	}
}
