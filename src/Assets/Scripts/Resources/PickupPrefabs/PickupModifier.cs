/*
 * Hook that receives a pickup object and returns the one to use.
 */
using UnityEngine;

public abstract class PickupModifier {
	public abstract GameObject ModifyPickup(GameObject pickup);
}
