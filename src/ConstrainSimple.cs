using UnityEngine;

/// <summary>
/// Keeps an effect on its ball.
/// </summary>
public class ConstrainSimple : MonoBehaviour {
	
	public Transform target;
	
	void Update () {
		if(target)
		{
			transform.position = target.position;
		}
	}
}
