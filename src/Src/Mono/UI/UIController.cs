/*
 * Owns the menus below it and shows, hides and orders them by z, where a lower z is nearer the
 * viewer. Menus flagged fadeBackground are moved in front of all active menus with the shared fade
 * panel just behind them. Closing such a menu moves the panel behind the next fading menu or hides
 * it. The same panel doubles as a loading overlay when the platform's native loading animation is
 * missing or not blocking. It also runs in the editor.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIController : MonoBehaviour
{
    public MenuBase defaultMenu;

    public UIPanel bgFadePanel;

    public List<MenuBase> menus;

    void Awake()
    {
        if (bgFadePanel != null)
        {
            NGUITools.SetActive(bgFadePanel.gameObject, false);
        }

        menus = new List<MenuBase>();
        // Inactive children are included so hidden menus are registered too; then only defaultMenu
        // is left shown.
        menus.AddRange(gameObject.GetComponentsInChildren<MenuBase>(true));
        foreach (MenuBase menu in menus)
        {
            if (menu == defaultMenu)
            {
                NGUITools.SetActive(menu.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(menu.gameObject, false);
            }
        }
    }

    public MenuBase GetMenu(String name)
    {
        foreach (MenuBase menu in menus)
        {
            // Matches the GameObject name; the first match wins and null means none.
            if (menu.name == name)
                return menu;
        }
        return null;
    }

    public void ActivateMenu(string name, MenuBase prevMenu)
    {
        ActivateMenu(GetMenu(name), prevMenu);
    }

    public void ActivateMenu(string name)
    {
        ActivateMenu(GetMenu(name), true);
    }

    public void ActivateMenu(MenuBase menuBase, MenuBase prevMenu)
    {
        ActivateMenu(menuBase);
        // prevMenu is set after activation, so BackToPreviousMenu later returns to it.
        menuBase.prevMenu = prevMenu;
    }

    public void ActivateMenu(MenuBase menuBase, bool useFadeInEffect = true)
    {
        NGUITools.SetActive(menuBase.gameObject, true);
        if (menuBase.fadeBackground)
        {
            FadeMenuBackground(menuBase);
        }
        if (useFadeInEffect)
        {
            if (menuBase.fadeInEffect)
            {
                // Stopping any running tween first keeps repeated activations from starting a
                // scale from a partly shrunk size.
                iTween.Stop(menuBase.gameObject);
                iTween.ScaleFrom(menuBase.gameObject, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
            }
            else
            {
                Utils.CameraUtils.FadeCamera(0.2f);
            }
        }
    }

    public void DeactivateMenu(MenuBase menuBase)
    {
        NGUITools.SetActive(menuBase.gameObject, false);

        // The menu is already inactive here, so ResetBgFadePanel only considers the fading menus
        // that remain.
        if (menuBase.fadeBackground)
        {
            ResetBgFadePanel();
        }
    }

    public GameObject CreateUI(String name)
    {
        GameObject obj = GameObjectDatabase.instance.InstantiateGameObject(name);
        // Parenting to this object lets MenuBase find the controller on its direct parent.
        obj.transform.parent = transform;
        return obj;
    }

    public MenuBase CreateMenu(String name, MenuBase prevMenu)
    {
        GameObject obj = CreateUI(name);
        MenuBase menuBase = obj.GetComponent<MenuBase>();
        DebugUtils.AssertNotNull(menuBase, "Menu GameObject" + name + " does not contain a MenuBase component.");
        menus.Add(menuBase);
        menuBase.prevMenu = prevMenu;
        return menuBase;
    }

    /// <summary>
    /// Returns the first active menu in list order, which need not be the one nearest the viewer.
    /// </summary>
    public MenuBase GetActiveMenu()
    {
        foreach (MenuBase menu in menus)
        {
            if (menu.gameObject.active)
            {
                return menu;
            }
        }
        return null;
    }

    /// <summary>
    /// Starts at 0, so the result is the lowest active z or 0; active menus at -1 and -3 give -3,
    /// and FadeMenuBackground then puts the new menu at -4 with the panel at -3.5.
    /// </summary>
    private float GetTopMenuZ()
    {
        float topZ = 0;
        foreach (MenuBase menu in menus)
        {
            if (menu.gameObject.active)
            {
                float z = menu.transform.position.z;
                if (z < topZ)
                {
                    topZ = z;
                }
            }
        }
        return topZ;
    }

    /// <summary>
    /// Only active menus with z strictly below 0 and a matching fadeBackground flag qualify; null
    /// when none do.
    /// </summary>
    private MenuBase GetTopMenu(bool fadeBackground)
    {
        float topZ = 0;
        MenuBase topMenu = null;
        foreach (MenuBase menu in menus)
        {
            if (menu.gameObject.active)
            {
                float z = menu.transform.position.z;
                if (z < topZ && menu.fadeBackground == fadeBackground)
                {
                    topZ = z;
                    topMenu = menu;
                }
            }
        }
        return topMenu;
    }

    public void FadeMenuBackground(MenuBase menuBase)
    {
        Vector3 pos = menuBase.transform.position;
        pos.z = GetTopMenuZ() - 1;
        menuBase.transform.position = pos;
        ShowBgFadePanelBehindMenu(menuBase);
    }

    private void ShowBgFadePanelBehindMenu(MenuBase menuBase)
    {
        // Half a unit higher z puts the panel just behind the menu and in front of everything
        // else.
        ShowBgFadePanelAtZ(menuBase.transform.position.z + 0.5f);
    }

    private void ShowBgFadePanelAtZ(float z)
    {
        if (!bgFadePanel.gameObject.active)
        {
            NGUITools.SetActive(bgFadePanel.gameObject, true);
        }
        Vector3 pos = bgFadePanel.transform.position;
        pos.z = z;
        bgFadePanel.transform.position = pos;
    }

    private void ShowBgFadePanelAtTop()
    {
        ShowBgFadePanelAtZ(GetTopMenuZ() - 0.5f);
    }

    private void HideBgFadePanel()
    {
        NGUITools.SetActive(bgFadePanel.gameObject, false);
    }

    private void ResetBgFadePanel()
    {
        MenuBase topBgDarkMenu = GetTopMenu(true);
        if (topBgDarkMenu != null)
        {
            ShowBgFadePanelBehindMenu(topBgDarkMenu);
        }
        else
        {
            HideBgFadePanel();
        }
    }

    public void ShowLoadingOverlay()
    {
        // The fade panel blocks input unless a blocking native animation does; the native
        // animation is shown whenever it is supported.
        if (!MainController.instance.platform.SupportNativeLoadingAnimation() || !MainController.instance.platform.IsNativeLoadingAnimationBlocking())
        {
            ShowBgFadePanelAtTop();
        }
        if (MainController.instance.platform.SupportNativeLoadingAnimation())
        {
            MainController.instance.platform.ShowNativeLoadingAnimation(null);
        }
    }

    public void HideLoadingOverlay()
    {
        // Mirrors ShowLoadingOverlay, restoring the panel to the state that the open fading menus
        // require.
        if (!MainController.instance.platform.SupportNativeLoadingAnimation() || !MainController.instance.platform.IsNativeLoadingAnimationBlocking())
        {
            ResetBgFadePanel();
        }
        if (MainController.instance.platform.SupportNativeLoadingAnimation())
        {
            MainController.instance.platform.HideNativeLoadingAnimation();
        }
    }
}
