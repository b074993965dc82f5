using System.Collections.Generic;
using UnityEngine;

namespace Utils {
	public class GameObjectUtils {
		public static void SetForceInactive(GameObject gameObject, bool inactive) {
			ForceInactive force = gameObject.GetComponent<ForceInactive>();
			if (force == null) {
				force = gameObject.AddComponent<ForceInactive>();
			}
			force.inactive = inactive;
			gameObject.SetActiveRecursively(!inactive);
		}

		public static GameObject InstantiateGameObject(GameObject prefab, Transform parent) {
			GameObject gameObject = (GameObject)Object.Instantiate(prefab);
			if (parent != null) {
				gameObject.transform.parent = parent;
				gameObject.transform.localPosition = prefab.transform.localPosition;
				gameObject.transform.localRotation = prefab.transform.localRotation;
				gameObject.transform.localScale = prefab.transform.localScale;
			}
			return gameObject;
		}

		public static GameObject FindChildWithName(GameObject gameObject, string name) {
			foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true)) {
				if (child.name == name && child != gameObject.transform) {
					return child.gameObject;
				}
			}
			return null;
		}

		public static List<GameObject> FindChildrenListWithName(GameObject gameObject, string name, int startIndex) {
			List<GameObject> children = new List<GameObject>();
			foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true)) {
				int index;
				if (child.name.StartsWith(name) && int.TryParse(child.name.Substring(name.Length), out index) && index >= startIndex) {
					children.Add(child.gameObject);
				}
			}
			return children;
		}

		public static GameObject[] FindChildrenWithName(GameObject gameObject, string name, int startIndex) {
			return FindChildrenListWithName(gameObject, name, startIndex).ToArray();
		}

		public static GameObject[] FindChildrenWithTag(GameObject gameObject, string tag) {
			List<GameObject> children = new List<GameObject>();
			foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true)) {
				if (child.tag == tag) {
					children.Add(child.gameObject);
				}
			}
			return children.ToArray();
		}

		public static T FindComponentInSelfAndParent<T>(GameObject gameObject) where T : Component {
			for (Transform current = gameObject.transform; current != null; current = current.parent) {
				T component = current.GetComponent<T>();
				if (component != null) {
					return component;
				}
			}
			return null;
		}

		public static void SetLayerRecursively(Transform transform, int layer) {
			transform.gameObject.layer = layer;
			foreach (Transform child in transform) {
				SetLayerRecursively(child, layer);
			}
		}

		public static void PositionInGrid(GameObject[] gameObjects, Vector3 origin, float spacingX, float spacingY, float spacingZ) {
			for (int i = 0; i < gameObjects.Length; i++) {
				gameObjects[i].transform.position = origin + new Vector3(spacingX, spacingY, spacingZ) * i;
			}
		}

		public static bool isGameObjectVisible(GameObject gameObject) {
			foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>()) {
				Vector3 point = Camera.main.WorldToViewportPoint(renderer.transform.position);
				if (renderer.enabled && point.z > 0 && point.x >= 0 && point.x <= 1 && point.y >= 0 && point.y <= 1) {
					return true;
				}
			}
			return false;
		}

		public static Vector3[] GetPositionVectors<T>(T[] components) where T : Component {
			Vector3[] positions = new Vector3[components.Length];
			for (int i = 0; i < components.Length; i++) {
				positions[i] = components[i].transform.position;
			}
			return positions;
		}

		public static void GameObjectPoolAwareDestroy(GameObject gameObject) {
			GameObjectPoolMember member = gameObject.GetComponent<GameObjectPoolMember>();
			if (member != null) {
				member.pool.ReturnGameObject(gameObject);
			} else {
				Object.Destroy(gameObject);
			}
		}
	}
}

public static class GameObjectUtilsExtensions {
	public static T[] FindComponentsInChildren<T>(this GameObject gameObject) where T : Component {
		return gameObject.GetComponentsInChildren<T>(true);
	}

	public static Vector3[] GetPositionVectors<T>(this T[] components) where T : Component {
		return Utils.GameObjectUtils.GetPositionVectors(components);
	}

	public static void GameObjectPoolAwareDestroy(this GameObject gameObject) {
		Utils.GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
	}
}
