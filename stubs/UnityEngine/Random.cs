// Stand-in for UnityEngine.Random: one shared generator that seed replaces.
namespace UnityEngine
{
	public static class Random
	{
		static int currentSeed;
		static System.Random generator = new System.Random();

		public static int seed
		{
			get { return currentSeed; }
			set { currentSeed = value; generator = new System.Random(value); }
		}

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
		}

		/// <summary>The max is excluded; an empty range gives min.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}
}
