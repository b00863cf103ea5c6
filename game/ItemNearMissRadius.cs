/*
 * StoreItem subclass; calling its Apply does nothing, the body is empty.
 */
using UnityEngine;

public class ItemNearMissRadius : StoreItem
{
    public override void Apply()
    {
    }
}
