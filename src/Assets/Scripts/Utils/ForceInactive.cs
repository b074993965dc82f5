using UnityEngine;

namespace Utils {
	public class ForceInactive : MonoBehaviour {
		public bool inactive;

		void OnEnable() {
			if (inactive) {
				gameObject.SetActiveRecursively(false);
			}
		}
	}
}
