using System.Collections.Generic;
using UnityEngine;

namespace Utils {
	public class InputUtils {
		private static Dictionary<int, Vector2> swipeStarts = new Dictionary<int, Vector2>();

		public static bool IsTouchScreenTapped(int touchIndex) {
			return Input.GetTouch(touchIndex).phase == TouchPhase.Began;
		}

		public static float? GetLastTouchMoveAngle() {
			float? angle = null;
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began) {
					swipeStarts[touch.fingerId] = touch.position;
				}
				Vector2 start;
				if (swipeStarts.TryGetValue(touch.fingerId, out start)) {
					Vector2 move = touch.position - start;
					if (move.magnitude >= Screen.height * 0.05f) {
						angle = (Mathf.Atan2(move.y, move.x) * Mathf.Rad2Deg + 360f) % 360f;
						swipeStarts.Remove(touch.fingerId);
					}
				}
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					swipeStarts.Remove(touch.fingerId);
				}
			}
			return angle;
		}

		public static bool IsTouchOverGameObject(int touchIndex, Camera camera, GameObject gameObject) {
			if (!gameObject.active || gameObject.collider == null) {
				return false;
			}
			Bounds bounds = gameObject.collider.bounds;
			Vector3 point = camera.ScreenToWorldPoint(Input.GetTouch(touchIndex).position);
			point.z = bounds.center.z;
			return bounds.Contains(point);
		}

		public static Vector3 GetAcceleration() {
			return Input.acceleration;
		}
	}
}
