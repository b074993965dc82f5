/*
 * Button for one language: while its langKey is the current language it shows the selected sprite
 * and takes no clicks, and it refreshes on enable and on localization changes.
 */
using UnityEngine;

public class LanguageButton : MonoBehaviour
{
	public string langKey;
	public string selectedSprite = "button_language_selected";
	
	private string normalSprite;
	private UISprite uiSprite;
	private bool started = false;
	
	public void Start()
	{
		uiSprite = GetComponentInChildren<UISprite>();
		normalSprite = uiSprite.spriteName;
		RefreshButton();
		
		started = true;
	}
	
	public void OnEnable()
	{
		// OnEnable runs before Start on first activation, when uiSprite is not yet set.
		if(started) RefreshButton();
	}
	
	public void RefreshButton()
	{
		NGUITools.SetActive(this.gameObject, true);
		
		if(langKey == Localization.instance.currentLanguage){
			SetButtonSelected(true);
		}else{
			SetButtonSelected(false);
		}
	}
	
	public void SetButtonSelected(bool selected)
	{
		// The selected language's button cannot be clicked again.
		this.collider.enabled = !selected;
		
		if(selected){
			uiSprite.spriteName = selectedSprite;
		}else{
			uiSprite.spriteName = normalSprite;
		}
		
		// Resizes the widget to match whichever sprite was just set.
		uiSprite.MakePixelPerfect();
	}

	private void OnLocalize(Localization loc)
	{
		RefreshButton();
	}

	public void OnClick()
	{
		Utils.LocalizationUtils.SetCurrentLanguage(langKey);

		AnalyticManager.AddEventParam("LangCode", langKey);
		AnalyticManager.LogEvent("LanguageChange");
	}
}
