/*
 * Runs two iTweenExtensions fades on its object at spawn, then destroys the object after two
 * seconds.
 */
using UnityEngine;

public class HintPoint : MonoBehaviour {
	void Start () {
		iTweenExtensions.FadeFrom(gameObject, 0f, 0.2f, 0f);
		iTweenExtensions.FadeTo(gameObject, 0f, 1f, 0.2f);
		Invoke("SelfDestroy", 2f);
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
