/*
 * Powerup with no behaviour beyond ActivePowerup's timing and states.
 */
using UnityEngine;

public class ExtraLifePowerup : ActivePowerup {
}
