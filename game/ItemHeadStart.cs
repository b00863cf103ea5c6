/*
 * StoreItem subclass; its Apply override is empty and changes no state.
 */
using UnityEngine;

public class ItemHeadStart : StoreItem
{
    public override void Apply()
    {
    }
}
