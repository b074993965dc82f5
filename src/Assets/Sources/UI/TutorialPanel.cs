/*
 * Tutorial overlay that shows text and one named icon, hiding the toHide objects while it runs.
 */
using UnityEngine;

public class TutorialPanel : MenuBase
{
	public UILabel tutorialTextLabel;
	public UISprite tutorialIconSprite;
	public GameObject[] toHide;
	public GameObject[] icons;
	
	public void StartTutorial(string text, string iconName)
	{
		NGUITools.SetActive(this.gameObject, true);
		
		foreach(GameObject go in toHide){
			if(go.active){
				NGUITools.SetActive(go, false);
			}
		}
		
		SetText(text);
		
		SetIcon(iconName);
	}

	public void FinishAll()
	{
		NGUITools.SetActive(this.gameObject, false);
		
		foreach(GameObject go in toHide){
			if(!go.active){
				NGUITools.SetActive(go, true);
			}
		}
	}	
	
	/// <summary>
	/// Hides only the panel; toHide objects stay hidden until FinishAll.
	/// </summary>
	public void FinishCurrent()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
	
	public void SetText(string text)
	{
		tutorialTextLabel.text = text;
	}
	
	public void SetIcon(string iconName)
	{
		foreach(GameObject go in icons){
			// Icons match by GameObject name; an unknown name leaves every icon hidden.
			if(go.name == iconName){
				NGUITools.SetActive(go, true);
			}else{
				NGUITools.SetActive(go, false);
			}
		}
	}
	
	public string GetCurrentIconName()
	{
		// Returns the first active icon's name, or null when none is active.
		foreach(GameObject go in icons){
			if(go.active){
				return go.name;
			}
		}
		
		return null;
	}	
}
