/*
 * Overrides StoreItem.Apply with an empty body, leaving all state unchanged.
 */
using UnityEngine;

public class ItemNearMissComboTime : StoreItem
{
    public override void Apply()
    {
    }
}
