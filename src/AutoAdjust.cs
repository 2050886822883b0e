using UnityEngine;

/// <summary>
/// Fits the field to the screen: Xmax is half the width that the main camera shows on the goal
/// line (z = 0).
/// </summary>
public class AutoAdjust : MonoBehaviour {
	
	public static float Xmax = 3.5f;
	
	void Awake () {
		Camera cam = Camera.main;
		Vector3 edge = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0f, -cam.transform.position.z));
		Xmax = edge.x - cam.transform.position.x;
	}
}
