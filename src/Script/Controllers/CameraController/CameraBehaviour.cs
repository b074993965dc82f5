/*
 * Base for camera behaviours on one GameObject where only one is active: each starts disabled, and
 * enabling one disables its siblings.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour 
{
	private CameraBehaviour[] cameraBehaviours;
	
	virtual public void Awake()
	{
		// Includes this instance and every subclass on the object, hence the self check below.
		cameraBehaviours = GetComponents<CameraBehaviour>();
		enabled = false;
	}

	virtual public void OnEnable () 
	{
		foreach(CameraBehaviour cameraBehaviour in cameraBehaviours)
		{
			if(cameraBehaviour != this)
			{
				cameraBehaviour.enabled = false;
			}
		}
	}
}
