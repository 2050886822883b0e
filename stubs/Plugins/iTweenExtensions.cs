// Stand-in for iTween's fade calls: each adds an iTweenFade to the target, which moves the alpha of
// the "_Color" of the target's renderers on the engine's clock.
using UnityEngine;

public static class iTweenExtensions
{
	/// <summary>After delay, the alpha goes from alpha back to its present value over time.</summary>
	public static void FadeFrom(GameObject target, float alpha, float time, float delay)
	{
		iTweenFade fade = Fade(target, alpha, time, delay);
		fade.Begin();
		fade.Swap();
		fade.Apply(0f);
	}

	/// <summary>After delay, the alpha goes from its value then to alpha over time.</summary>
	public static void FadeTo(GameObject target, float alpha, float time, float delay)
	{
		Fade(target, alpha, time, delay);
	}

	static iTweenFade Fade(GameObject target, float alpha, float time, float delay)
	{
		iTweenFade fade = target.AddComponent<iTweenFade>();
		fade.alpha = alpha;
		fade.time = time;
		fade.delay = delay;
		return fade;
	}
}
