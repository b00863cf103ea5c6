/*
 * Button handlers that each start a purchase of one SKU through GameBillingManager.purchase. They
 * return nothing; results and rewards arrive later through the billing callbacks, which are hooked
 * only once GameBillingManager.init has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour 
{

    public void UnlockShields()
    {
        GameBillingManager.purchase (GameBillingManager.UNLOCK_SHIELDS);
    }

    public void BuySmallCreditPack()
    {
        GameBillingManager.purchase(GameBillingManager.SMALL_CREDIT_PACK);
    }

    public void BuyMediumCreditPack()
    {
        GameBillingManager.purchase(GameBillingManager.MEDIUM_CREDIT_PACK);
    }

    public void BuyMegaCreditPack()
    {
        GameBillingManager.purchase(GameBillingManager.MEGA_CREDIT_PACK);
    }

    public void SuportIndieDevs()
    {
        GameBillingManager.purchase(GameBillingManager.SUPPORT_INDIE_DEVS);
    }
}
