/*
 * Scales the object to cover the screen, using the enclosing UIRoot's manual height when there is
 * one and pixel dimensions otherwise.
 */
using UnityEngine;

public class StretchToScreen : MonoBehaviour
{
	public void Start ()
	{
		var scale = new Vector2(1, 1);

		UIRoot rootCanvas = NGUITools.FindInParents<UIRoot>(gameObject);
		if(rootCanvas) 
		{
			scale.y = rootCanvas.manualHeight;
			// Width keeps the screen's aspect ratio: 1920x1080 with manualHeight 720 gives 1280.
			scale.x = (float)(Screen.width * rootCanvas.manualHeight) / (float)Screen.height;
		} 
		else 
		{
			scale.x = Screen.width;
			scale.y = Screen.height;
		}
		transform.localScale = scale;
	}
}
