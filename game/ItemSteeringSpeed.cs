/*
 * Empty Apply override on a StoreItem subclass; no state is changed.
 */
using UnityEngine;

public class ItemSteeringSpeed : StoreItem
{
    public override void Apply()
    {
    }
}
