/*
 * Popup offering an in-game extra life for coins. At start it looks up the power-up description by
 * the id set in the inspector and shows its coin cost.
 */
using UnityEngine;
using Powerups;
using Utils;

public class ExtraLifePopupMenu : PurchaseMenuBase {

    public string inGameExtraLifeDescriptionId;
    public UILabel costLabel;

    public Powerups.PowerupDescription inGameExtraLifeDescription;

    private void Start() {
        // `int.Parse` throws if the inspector id is not a number, and the `as` cast yields null if
        // the description is another type.
        this.inGameExtraLifeDescription = DescriptionDatabase.FindDescription(int.Parse(inGameExtraLifeDescriptionId)) as Powerups.PowerupDescription;
        this.costLabel.text = inGameExtraLifeDescription.cost.ToString();
    }
}
