/*
 * Gives shop menu elements the not-enough-coins menu of their PurchaseMenuBase.
 */
using UnityEngine;

public class PurchaseMenuElement : MenuElement
{
    public PurchaseMenuBase purchaseMenuBase
    {
        // Null when the enclosing menu is not a PurchaseMenuBase or before Start has found it.
        get { return menuBase as PurchaseMenuBase; }
    }

    public MenuBase notEnoughCoinsMenu
    {
        get
        {
            if (purchaseMenuBase != null)
                return purchaseMenuBase.notEnoughCoinsMenu;
            return null;
        }
    }
}
