using System.Collections.Generic;
using UnityEngine;

public class GameObjectPool {
	public GameObject prefab;
	public int maxObjects;
	public float lastBorrowTime = float.NegativeInfinity;

	private List<GameObject> freeObjects = new List<GameObject>();

	public GameObjectPool(GameObject prefab, int maxObjects) {
		this.prefab = prefab;
		this.maxObjects = maxObjects;
	}

	public GameObject BorrowGameObject() {
		lastBorrowTime = Time.time;
		freeObjects.RemoveAll(freeObject => freeObject == null);
		if (freeObjects.Count == 0) {
			GameObject gameObject = (GameObject)Object.Instantiate(prefab);
			gameObject.AddComponent<GameObjectPoolMember>().pool = this;
			MainController.instance.AttachToRootScene(gameObject.transform);
			return gameObject;
		}
		GameObject borrowed = freeObjects[freeObjects.Count - 1];
		freeObjects.RemoveAt(freeObjects.Count - 1);
		borrowed.SetActiveRecursively(true);
		return borrowed;
	}

	public void ReturnGameObject(GameObject gameObject) {
		if (freeObjects.Count < maxObjects) {
			gameObject.SetActiveRecursively(false);
			MainController.instance.AttachToRootScene(gameObject.transform);
			freeObjects.Add(gameObject);
		} else {
			Object.Destroy(gameObject);
		}
	}

	public void Clear() {
		foreach (GameObject freeObject in freeObjects) {
			Object.Destroy(freeObject);
		}
		freeObjects.Clear();
	}
}

public class GameObjectPoolMember : MonoBehaviour {
	public GameObjectPool pool;
}
