/*
 * Web player platform that logs instead of deleting directories.
 */
using UnityEngine;

public class WebPlatform : BasePlatform {
	public override void DeleteDirectory(string path, bool recreate) {
		DebugUtils.Log ("WebPlatform.DeleteDirectory called but not supported");
	}
}
