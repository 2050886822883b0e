using UnityEngine;

/// <summary>
/// Fades a particle effect in, keeps it for stayTime, then fades it out. Particle materials take
/// their colour as "_TintColor".
/// </summary>
public class FadeInOutParticle : MonoBehaviour {
	
	public float fadeInTime = 0.2f;
	public float stayTime = 1f;
	public float fadeOutTime = 0.5f;
	private float elapsed;
	
	void Update () {
		elapsed += Time.deltaTime;
		float alpha = Mathf.Min(elapsed / fadeInTime, 1f - (elapsed - fadeInTime - stayTime) / fadeOutTime);
		foreach(Renderer item in GetComponentsInChildren<Renderer>())
		{
			Color color = item.material.GetColor("_TintColor");
			color.a = Mathf.Clamp(alpha, 0f, 1f);
			item.material.SetColor("_TintColor", color);
		}
	}
}
