using UnityEngine;

/// <summary>
/// The first finger on the screen, read from Input each frame.
/// </summary>
public class TouchManager : MonoBehaviour {
	
	public struct TouchInfo
	{
		public Vector3 touchPosition;
	}
	
	public static int touchCount;
	public static TouchInfo myTouch;
	
	void Update () {
		touchCount = Input.touchCount;
		if(touchCount > 0)
		{
			myTouch.touchPosition = Input.GetTouch(0).position;
		}
	}
}
