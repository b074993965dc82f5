/*
 * Plain data holder for an item's cost in coins.
 */
using UnityEngine;

namespace Item
{
    public class Purchasable
    {
        public int cost;
    }
}
