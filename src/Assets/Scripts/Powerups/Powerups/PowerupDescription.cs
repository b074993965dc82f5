/*
 * Base for every powerup definition. It holds display, duration and shop data and builds the
 * matching ActivePowerup on the player. Subclasses supply the component type through the Get/Add
 * pair, which CreateActivePowerup uses to reuse or attach the component before restarting it.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public abstract class PowerupDescription : Description
    {
        public int level;

        public float duration;

        public string name;

        public string iconName;

        public bool availableInGame;

        public ShopBoosterComponent shopBooster;

        public UpgradeDescription linkedUpgradeDescription;
        
        public abstract ActivePowerup AddActivePowerupComponent(GameObject gameObject);
        public abstract ActivePowerup GetActivePowerupComponent(GameObject gameObject);

        public PowerupDescription(int id)
        {
            this.id = id;
        }

        public GameObject CreateIconGameObject()
        {
            return GameObjectDatabase.instance.InstantiateGameObject(iconName);
        }

        public ActivePowerup CreateActivePowerup(MonsterController playerController)
        {
            // Reuses an existing component of this powerup's type on the player and adds one only
            // when none is there, so repeated activations share one component.
            var activePowerupComponent = GetActivePowerupComponent(playerController.gameObject);

            if (activePowerupComponent == null)
            {
                activePowerupComponent = AddActivePowerupComponent(playerController.gameObject);
            }

            activePowerupComponent.enabled = true;

            // Both are assigned before Restart, because the active powerups read playerController
            // and powerupDescription there.
            activePowerupComponent.powerupDescription = this;
            activePowerupComponent.playerController = playerController;

            activePowerupComponent.Restart();

            return activePowerupComponent;
        }

        public virtual bool IsPermanent()
        {
            // Exact comparison: only a duration of exactly 0 counts as permanent. Subclasses may
            // override this, as RocketPowerupDescription does.
            return duration == 0.0f;
        }

        public bool IsShopBooster()
        {
            return shopBooster != null;
        }

        public bool availableInShop
        {
            get
            {
                return IsShopBooster();
            }
        }

    }
}
