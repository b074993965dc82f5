// Stand-in for NGUI's widgets: the UIWidget base and the UILabel and UISprite built on it.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Vector2 pivotOffset;
	public Vector2 relativeSize = Vector2.one;

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public void MakePixelPerfect()
	{
		Vector3 position = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(position.x), Mathf.Round(position.y), position.z);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}
