// Stand-in for NGUI's widgets: the UIWidget base and the UILabel and UISprite built on it.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public Vector2 pivotOffset
	{
		get { return new Vector2(-0.5f * ((int)pivot % 3), 0.5f * ((int)pivot / 3)); }
	}

	public virtual Vector2 relativeSize
	{
		get { return Vector2.one; }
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

	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = text.Split('\n');
			int width = 0;
			foreach (string line in lines)
			{
				width = Mathf.Max(width, line.Length);
			}
			return new Vector2(0.5f * width, lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}
