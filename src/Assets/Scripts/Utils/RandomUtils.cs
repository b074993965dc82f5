using System.Collections.Generic;
using UnityEngine;

namespace Utils {
	public class RandomUtils {
		public static float RangeFloat(float min, float max) {
			return Random.Range(min, max);
		}

		public static int RangeInt(int min, int max) {
			return Random.Range(min, max);
		}

		public static bool RandomBool() {
			return Random.value < 0.5f;
		}

		public static T PickRandomFromArray<T>(IList<T> array) {
			return array[Random.Range(0, array.Count)];
		}

		public static int PickRandomWeightEntry(float[] weights) {
			float total = 0;
			foreach (float weight in weights) {
				total += weight;
			}
			float value = Random.Range(0f, total);
			for (int i = 0; i < weights.Length; i++) {
				if (value < weights[i]) {
					return i;
				}
				value -= weights[i];
			}
			return weights.Length - 1;
		}
	}
}
