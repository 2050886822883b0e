using UnityEngine;

/// <summary>
/// Fades its object in, keeps it for stayTime, then fades it out.
/// </summary>
public class FadeInOut : MonoBehaviour {
	
	public float fadeInTime = 0.2f;
	public float stayTime = 1f;
	public float fadeOutTime = 0.5f;
	
	void Start () {
		iTweenExtensions.FadeFrom(gameObject, 0f, fadeInTime, 0f);
		iTweenExtensions.FadeTo(gameObject, 0f, fadeOutTime, fadeInTime + stayTime);
	}
}
