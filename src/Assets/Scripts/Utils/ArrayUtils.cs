/*
 * Static helpers for searching and trimming arrays, plus a float comparison usable as a sort
 * comparer.
 */
using System;

namespace Utils {
	public class ArrayUtils {
		public static bool Contains(object[] array, object element) {
			return IndexOf(array, element) != -1;
		}

		/// <summary>
		/// Matches by calling Equals on each array entry in order, so the first equal entry wins;
		/// -1 means not found.
		/// </summary>
		public static int IndexOf(object[] array, object element) {
			for (int i = 0; i < array.Length; i++) {
				if (array[i].Equals(element)) {
					return i;
				}
			}
			return -1;
		}
	
		/// <summary>
		/// Array.Resize swaps in a new, shorter array through the ref; an empty array yields
		/// default(T) and is left unchanged.
		/// </summary>
		public static T Pop<T>(ref T[] array) {
			int length = array.Length;
			if (length > 0) {
				T lastElement = array[length - 1];
				Array.Resize(ref array, length - 1);
				return lastElement;
			}
			return default(T);
		}
	
		/// <summary>
		/// Moves every later element down one slot before trimming the last, so the call costs time
		/// proportional to the length.
		/// </summary>
		public static T Shift<T>(ref T[] array) {
			int length = array.Length;
			if (length > 0) {
				T firstElement = array[0];
				for (int index = 0; index < length - 1; index++) {
					array[index] = array[index + 1];
				}
				Array.Resize(ref array, length - 1);
				return firstElement;
			}
			return default(T);
		}

		/// <summary>
		/// Sorts ascending; if either value is NaN both tests fail and 0 is returned.
		/// </summary>
		public static int ComparerLowToHigh(float value1, float value2) {
			if (value1 < value2)
				return -1;
			else if (value2 < value1)
				return 1;
			return 0;
		}
	}
}
