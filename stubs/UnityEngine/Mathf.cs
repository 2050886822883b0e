// Stand-in for UnityEngine.Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		/// <summary>The factor is clamped to 0..1.</summary>
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}
}
