using System.Collections.Generic;
using UnityEngine;

namespace Utils {
	public class GameObjectPoolGroup {
		private int maxObjectsPerPool;
		private Dictionary<GameObject, GameObjectPool> pools = new Dictionary<GameObject, GameObjectPool>();

		public GameObjectPoolGroup(int maxObjectsPerPool) {
			this.maxObjectsPerPool = maxObjectsPerPool;
		}

		public GameObjectPool GetPool(GameObject prefab) {
			GameObjectPool pool;
			if (!pools.TryGetValue(prefab, out pool)) {
				pool = new GameObjectPool(prefab, maxObjectsPerPool);
				pools[prefab] = pool;
			}
			return pool;
		}

		public GameObject BorrowGameObject(GameObject prefab) {
			return GetPool(prefab).BorrowGameObject();
		}

		public GameObject BorrowGameObject(string name) {
			return BorrowGameObject(GameObjectDatabase.instance.GetGameObject(name));
		}

		public void Clear() {
			foreach (GameObjectPool pool in pools.Values) {
				pool.Clear();
			}
		}
	}
}
