/*
 * Adds press feedback to a button: a colour tint on every child widget and a uniform scale-down.
 */
using UnityEngine;

public class MenuButtonEffect : MonoBehaviour
{
    public Color pressedColor = Color.grey;
    public float pressedScale = 0.95f;
    public float duration = 0.000001f;

    void Start()
    {
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgets)
        {
            // One UIButtonColor per widget, all on this object, each targeting its widget; hover
            // uses the pressed colour too.
            UIButtonColor buttonColor = gameObject.AddComponent<UIButtonColor>();
            buttonColor.tweenTarget = widget.gameObject;
            buttonColor.hover = pressedColor;
            buttonColor.pressed = pressedColor;
            buttonColor.duration = duration;
        }

        UIButtonScale buttonScale = GetComponent<UIButtonScale>();
        // An existing UIButtonScale is kept as configured; hover and press settings are only set
        // on a new one.
        if (buttonScale == null)
        {
            buttonScale = gameObject.AddComponent<UIButtonScale>();
            buttonScale.hover = new Vector3(pressedScale, pressedScale, pressedScale);
            buttonScale.pressed = new Vector3(pressedScale, pressedScale, pressedScale);
            buttonScale.duration = duration;
        }
    }
}
