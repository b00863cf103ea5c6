/*
 * StoreItem subclass whose Apply override has an empty body.
 */
using UnityEngine;

public class ItemMagnet : StoreItem
{
    public override void Apply()
    {
    }
}
