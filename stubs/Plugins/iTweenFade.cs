// Stand-in for the tween component that iTween adds to a target: it fades the alpha of the
// target's renderers, then removes itself.
using UnityEngine;

public class iTweenFade : MonoBehaviour
{
	public float alpha;
	public float time;
	public float delay;
	Renderer[] renderers;
	float[] from;
	float[] to;
	float elapsed;

	/// <summary>Takes the renderers' present alphas as the start and alpha as the end.</summary>
	public void Begin()
	{
		renderers = GetComponentsInChildren<Renderer>();
		from = new float[renderers.Length];
		to = new float[renderers.Length];
		for (int i = 0; i < renderers.Length; i++)
		{
			from[i] = renderers[i].material.GetColor("_Color").a;
			to[i] = alpha;
		}
	}

	public void Swap()
	{
		float[] start = from;
		from = to;
		to = start;
	}

	public void Apply(float t)
	{
		for (int i = 0; i < renderers.Length; i++)
		{
			Color color = renderers[i].material.GetColor("_Color");
			color.a = Mathf.Lerp(from[i], to[i], t);
			renderers[i].material.SetColor("_Color", color);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (renderers == null)
		{
			Begin();
		}
		Apply(time > 0f ? (elapsed - delay) / time : 1f);
		if (elapsed >= delay + time)
		{
			Destroy(this);
		}
	}
}
