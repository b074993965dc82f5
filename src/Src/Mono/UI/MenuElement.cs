/*
 * Base for components inside a menu, giving them the enclosing MenuBase and UIController.
 */
using UnityEngine;

public class MenuElement : MonoBehaviour
{
    [HideInInspector]
    public MenuBase menuBase;

    private UIController _uiController;

    /// <summary>
    /// Subclasses that override Start must call this, as GetCoinsButton does, or menuBase stays
    /// null.
    /// </summary>
    public virtual void Start()
    {
        menuBase = Utils.GameObjectUtils.FindComponentInSelfAndParent<MenuBase>(gameObject);
    }

    public UIController uiController
    {
        get
        {
            if (_uiController == null)
            {
                _uiController = Utils.GameObjectUtils.FindComponentInSelfAndParent<UIController>(gameObject);
            }
            return _uiController;
        }
    }
}
