/*
 * One of a pair of buttons that set a boolean pref to this button's on value. The button whose
 * value matches the stored pref is shown pressed with its collider off, so it cannot be clicked
 * again.
 */
using UnityEngine;

public class PrefToggleButton : MonoBehaviour
{
    public string pref;
    public bool on;
    public PrefToggleButton counterpart;

    public void OnEnable()
    {
        RefreshButton();
    }
    
    public void RefreshButton()
    {
        UIImageButton imageButton = GetComponent<UIImageButton>();

        if (Prefs.GetBool(pref) == on)
        {
            collider.enabled = false;
            if (imageButton != null)
            {
                imageButton.enabled = false;
                imageButton.target.spriteName = imageButton.pressedSprite;
            }
        }
        else
        {
            collider.enabled = true;
            if (imageButton != null)
            {
                imageButton.enabled = true;
                imageButton.target.spriteName = imageButton.normalSprite;
            }
        }
    }

    public void OnClick()
    {
        // The counterpart shows the opposite state, so both must be refreshed after the pref
        // changes.
        Prefs.SetValue(pref, on);
        RefreshButton();
        if (counterpart != null)
        {
            counterpart.RefreshButton();
        }
    }
}
