/*
 * Wraps the Android in-app billing client for five products: three consumable credit packs and two
 * permanent unlocks. init registers the SKUs, hooks the purchase and consume callbacks and
 * connects; once setup succeeds it fetches product details, replays owned items through
 * UpdateStoreData and marks the manager initialised. A credit pack is granted in two steps: a
 * successful purchase triggers consume, and credits are added only when the consume callback
 * succeeds. Permanent unlocks change GameManager state straight from the purchase callback. All
 * members are static, so this state is shared across scenes.
 */
using UnityEngine;

/// <summary>
/// Game billing manager.
/// </summary>
public class GameBillingManager : MonoBehaviour
{

    public const string SMALL_CREDIT_PACK = "isr.consume.smallcreditpack";
    public const string MEDIUM_CREDIT_PACK = "isr.consume.mediumcreditpack";
    public const string MEGA_CREDIT_PACK = "isr.consume.megacreditpack";
    public const string UNLOCK_SHIELDS = "isr.permanent.unlock.shields";
    public const string SUPPORT_INDIE_DEVS = "isr.permanent.unlock.indiedevs";

    /// <summary>
    /// Guards init so that registration and event subscriptions happen once; a second call without
    /// it would add duplicate handlers and grant each reward twice.
    /// </summary>
    static bool ListnersAdded = false;

    public static void init()
    {
        if (ListnersAdded) return;

        AndroidInAppPurchaseManager.Client.AddProduct(SMALL_CREDIT_PACK);
        AndroidInAppPurchaseManager.Client.AddProduct(MEDIUM_CREDIT_PACK);
        AndroidInAppPurchaseManager.Client.AddProduct(MEGA_CREDIT_PACK);
        AndroidInAppPurchaseManager.Client.AddProduct(UNLOCK_SHIELDS);
        AndroidInAppPurchaseManager.Client.AddProduct(SUPPORT_INDIE_DEVS);

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        AndroidInAppPurchaseManager.Client.Connect("YOUR_GOOGLE_BILLING_PUBLIC_KEY");

        ListnersAdded = true;
    }

    public static void purchase(string SKU)
    {
        AndroidInAppPurchaseManager.Client.Purchase(SKU);
    }

    public static void consume(string SKU)
    {
        AndroidInAppPurchaseManager.Client.Consume(SKU);
    }


    //--------------------------------------
    // 	EVENTS
    //--------------------------------------

    //product purchase fininshed event
    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        // Credit packs are consumed here instead of being credited, so the reward waits for
        // OnProcessingConsumeProduct; permanent SKUs take effect at once.
        switch (purchase.SKU)
        {
            case GameBillingManager.SMALL_CREDIT_PACK:
                GameBillingManager.consume(GameBillingManager.SMALL_CREDIT_PACK);
                break;
            case GameBillingManager.MEDIUM_CREDIT_PACK:
                GameBillingManager.consume(GameBillingManager.MEDIUM_CREDIT_PACK);
                break;
            case GameBillingManager.MEGA_CREDIT_PACK:
                GameBillingManager.consume(GameBillingManager.MEGA_CREDIT_PACK);
                break;
            case UNLOCK_SHIELDS:
                MessageInAppUI.ShowCanvasMessageUI(true, "(Shields Unlocked x5)", "");
                GameManager.StartShields = 5;
                Achievements.Achievement_shield_master = "1";
                break;
            case SUPPORT_INDIE_DEVS:
                GameManager.SupportIndieDev = "yes";
                MessageInAppUI.ShowPlusSignMessage("+2 500 c");
                GameManager.TotalCredits += 2500;
                MessageInAppUI.ShowCanvasMessageUI(true, "(Support Indie Dev. +2 500c)", "");
                break;
        }
    }

    private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        switch (purchase.SKU)
        {
            // Reached only through a successful consume; e.g. a small pack adds 5000 to
            // TotalCredits, and the plus-sign animation shows the new total when it ends.
            case GameBillingManager.SMALL_CREDIT_PACK:
                MessageInAppUI.ShowPlusSignMessage("+5000 c");
                GameManager.TotalCredits += 5000;
                MessageInAppUI.ShowCanvasMessageUI(true, "(Small Credit Pack +5 000c)", "");
                break;
            case MEDIUM_CREDIT_PACK:
                MessageInAppUI.ShowPlusSignMessage("+20 000 c");
                GameManager.TotalCredits += 20000;
                MessageInAppUI.ShowCanvasMessageUI(true, "(Medium Credit Pack +20 000c)", "");
                break;
            case MEGA_CREDIT_PACK:
                MessageInAppUI.ShowPlusSignMessage("+50 000 c");
                GameManager.TotalCredits += 50000;
                MessageInAppUI.ShowCanvasMessageUI(true, "(Mega Credit Pack +50 000c)", "");
                break;
        }
    }

    private static void OnProductPurchased(BillingResult result)
    {
        if (result.IsSuccess)
        {
            OnProcessingPurchasedProduct(result.Purchase);
        }
        else
        {
            // A failed purchase with response -1005 shows no message; any other failure code is
            // shown to the player.
            if (result.Response != -1005)
            {
                MessageInAppUI.ShowCanvasMessageUI(false, "Please check your internet connection and try again.", result.Response.ToString ());
            }
        }
    }

    private static void OnProductConsumed(BillingResult result)
    {
        if (result.IsSuccess)
        {
            OnProcessingConsumeProduct(result.Purchase);
        }
        else
        {
            MessageInAppUI.ShowCanvasMessageUI(false, "Please check your internet connection and try again.", result.Response.ToString ());
        }
    }

    /// <summary>
    /// Exposed through isInited and set only by OnRetrieveProductsFinised.
    /// </summary>
    private static bool _isInited = false;
    public static bool isInited
    {
        get
        {
            return _isInited;
        }
    }

    private static void OnBillingConnected(BillingResult result)
    {
        // Unsubscribing first makes this handler one-shot, so a later setup event cannot start a
        // second product fetch.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if (result.IsSuccess)
        {
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
        }
    }

    private static void OnRetrieveProductsFinised(BillingResult result)
    {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        // _isInited turns true only after both setup and product retrieval succeed; if either
        // fails it stays false and nothing here retries.
        if (result.IsSuccess)
        {
            UpdateStoreData();
            _isInited = true;
        }
    }

    /// <summary>
    /// Restores state from the inventory: each credit pack still owned is consumed, which runs the
    /// consume callback and grants its credits, while the permanent unlocks only set their flags,
    /// so the 2500 credits from the support purchase are not added again.
    /// </summary>
    private static void UpdateStoreData()
    {
        //Check if owns upgrade
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(GameBillingManager.SMALL_CREDIT_PACK))
        {
            GameBillingManager.consume(GameBillingManager.SMALL_CREDIT_PACK);
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(GameBillingManager.MEDIUM_CREDIT_PACK))
        {
            GameBillingManager.consume(GameBillingManager.MEDIUM_CREDIT_PACK);
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(GameBillingManager.MEGA_CREDIT_PACK))
        {
            GameBillingManager.consume(GameBillingManager.MEGA_CREDIT_PACK);
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(UNLOCK_SHIELDS))
        {
            GameManager.StartShields = 5;
            Achievements.Achievement_shield_master = "1";
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(SUPPORT_INDIE_DEVS))
        {
            GameManager.SupportIndieDev = "yes";
        }
    }

}
