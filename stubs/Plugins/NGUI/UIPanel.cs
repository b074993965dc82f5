// Stand-in for NGUI's panels and root: UIPanel, UIDraggablePanel (scrolls back to its start) and UIRoot.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}

public class UIDraggablePanel : MonoBehaviour
{
	Vector3 startPosition;

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = startPosition;
	}
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
