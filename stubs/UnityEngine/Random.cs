// Stand-in for Unity's Random: one seedable generator.
namespace UnityEngine
{
	public static class Random
	{
		static int _seed;
		static System.Random generator = new System.Random(0);

		public static int seed
		{
			get { return _seed; }
			set
			{
				_seed = value;
				generator = new System.Random(value);
			}
		}

		public static float value { get { return (float)generator.NextDouble(); } }

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)generator.NextDouble();
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}
}
