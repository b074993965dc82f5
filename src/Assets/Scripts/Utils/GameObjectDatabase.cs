using System;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectDatabase {
	public static GameObjectDatabase instance = new GameObjectDatabase();

	private Dictionary<string, GameObject> gameObjects = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

	public GameObject GetGameObject(string name) {
		GameObject gameObject;
		if (!gameObjects.TryGetValue(name, out gameObject)) {
			gameObject = Resources.Load(name) as GameObject;
			gameObjects[name] = gameObject;
		}
		return gameObject;
	}

	public GameObject InstantiateGameObject(string name, Transform parent = null) {
		return Utils.GameObjectUtils.InstantiateGameObject(GetGameObject(name), parent);
	}
}
