/*
 * Abstract base for a root scene component, defining enter and exit hooks.
 */
using UnityEngine;

public abstract class RootSceneBase : MonoBehaviour
{
	public abstract void OnEnterScene();
	public abstract void OnExitScene();
}
