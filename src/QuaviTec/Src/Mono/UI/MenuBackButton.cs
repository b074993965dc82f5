using UnityEngine;

public class MenuBackButton : MenuElement
{
    public void OnClick()
    {
        if (menuBase != null)
        {
            menuBase.BackToPreviousMenu();
        }
        else
        {
            menuBase.Deactivate();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
    }
}
