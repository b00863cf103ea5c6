// Stand-in for the Android billing plug-in (a billing service is not rebuilt here). Setup and
// product details succeed and the inventory holds nothing bought. Every purchase answers unpaid,
// with the billing-unavailable code, so the message box says why. Only a test's own call
// (MakePaidForTest) can make a product paid: its purchase then succeeds and puts it in the
// inventory, and Consume takes it out again.
using System;
using System.Collections.Generic;

public class BillingResult
{
    public const int BillingUnavailable = 3;
    public const int ItemNotOwned = 8;

    public int Response;
    public GooglePurchaseTemplate Purchase;

    public BillingResult(int response, string sku = null)
    {
        Response = response;
        Purchase = sku == null ? null : new GooglePurchaseTemplate { SKU = sku };
    }

    public bool IsSuccess
    {
        get { return Response == 0; }
    }
}

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class AndroidInventory
{
    internal readonly HashSet<string> purchased = new HashSet<string>();

    public bool IsProductPurchased(string SKU)
    {
        return purchased.Contains(SKU);
    }
}

public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;
    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    public static AndroidInAppPurchaseManager Client { get; private set; } = new AndroidInAppPurchaseManager();

    readonly HashSet<string> paid = new HashSet<string>();

    public AndroidInventory Inventory { get; } = new AndroidInventory();

    /// <summary>Any product can be bought here, so none needs registering.</summary>
    public void AddProduct(string SKU)
    {
    }

    public void Connect(string base64EncodedPublicKey)
    {
        ActionBillingSetupFinished?.Invoke(new BillingResult(0));
    }

    public void RetrieveProducDetails()
    {
        ActionRetrieveProducsFinished?.Invoke(new BillingResult(0));
    }

    public void Purchase(string SKU)
    {
        if (!paid.Contains(SKU))
        {
            ActionProductPurchased?.Invoke(new BillingResult(BillingResult.BillingUnavailable));
            return;
        }
        Inventory.purchased.Add(SKU);
        ActionProductPurchased?.Invoke(new BillingResult(0, SKU));
    }

    public void Consume(string SKU)
    {
        bool owned = Inventory.purchased.Remove(SKU);
        ActionProductConsumed?.Invoke(owned ? new BillingResult(0, SKU) : new BillingResult(BillingResult.ItemNotOwned));
    }

    /// <summary>For a test's own call only: the next purchases of this product are paid.</summary>
    internal void MakePaidForTest(string SKU)
    {
        paid.Add(SKU);
    }

    /// <summary>
    /// For a test's own call only: the plug-in as at a new launch of the app, with no listeners;
    /// with a new account, nothing is paid or bought either.
    /// </summary>
    internal static void ResetForTest(bool newAccount)
    {
        ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null;
        if (newAccount)
            Client = new AndroidInAppPurchaseManager();
    }
}
