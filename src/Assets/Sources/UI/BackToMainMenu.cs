/*
 * Returns to the main menu scene on click or, unless enableEscapeKey is cleared, when Escape is
 * pressed.
 */
using UnityEngine;

public class BackToMainMenu : MonoBehaviour
{
	public bool enableEscapeKey = true;

	public void OnClick()
	{
		MainController.instance.SetRootScene ("Scenes/MainMenuScene");
	}

	void Update()
	{
		if(enableEscapeKey && Input.GetKeyDown(KeyCode.Escape)){
			OnClick ();
		}
	}
}
