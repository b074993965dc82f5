/*
 * Places a fish icon sprite just left of a coins label and moves it every frame as the label text
 * grows or shrinks. It also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FishIcon : MonoBehaviour
{
	public UILabel coinsLabel;

	private UISprite iconSprite;
	private float maxCharWidth;

	private Transform thisTransform;

	public void Awake()
	{
		thisTransform = transform;
		iconSprite = GetComponent<UISprite>();

		if(coinsLabel != null)
		{
			coinsLabel.text = "0";
			// While the text is a single character, the label's width serves as the per-character
			// width that Update multiplies by text length.
			maxCharWidth = coinsLabel.relativeSize.x;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(coinsLabel != null)
		{
			Vector3 pos = thisTransform.position;
			pos.x = coinsLabel.cachedTransform.position.x - (coinsLabel.text.Length*maxCharWidth + 0.5f) * coinsLabel.cachedTransform.lossyScale.x;
			pos.x -= (iconSprite.pivotOffset.x + iconSprite.relativeSize.x) * iconSprite.cachedTransform.lossyScale.x;
			thisTransform.position = pos;
		}
	}
}
