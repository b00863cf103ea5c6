using UnityEngine;
using Xunit;

public class BillingTests
{
    /// <summary>
    /// Products are marked paid after billing is relaunched and before the scene loads. Once the
    /// store button is tapped, 0.5 s of frames run so the store is settled before any buy tap.
    /// </summary>
    static void LoadStore(params string[] paid)
    {
        Scene.New();
        Scene.RelaunchBilling(true);
        foreach (string sku in paid)
            AndroidInAppPurchaseManager.Client.MakePaidForTest(sku);
        Scene.Load();
        Assert.True(EngineHost.Tap("Store"));
        EngineHost.Run(0.5f);
    }

    [Fact]
    public void AnUnpaidPurchaseShowsWhyAndClosingTheBoxRestoresTheStore()
    {
        LoadStore();
        Assert.True(EngineHost.Tap("Buy MegaCreditPack"));
        // With nothing marked paid, buying fails. The message box shows the title and error code,
        // and the store panel is dimmed to alpha 0.5.
        Assert.Equal("Purchase Failed!", Scene.Text("MessageTitle"));
        Assert.Equal("Error Code: 3", Scene.Text("MessageErrorCode"));
        Assert.Equal(0.5f, Scene.Find<CanvasGroup>("StorePanel").alpha);
        // While the failure box is up, other buy buttons refuse taps and no credits are added.
        // Closing the box brings the panel back to alpha 1 and hides the box.
        Assert.False(EngineHost.Tap("Buy MagnetItem"));
        Assert.Equal(0, GameManager.TotalCredits);

        Assert.True(EngineHost.Tap("CloseMessage"));
        Assert.Equal(1f, Scene.Find<CanvasGroup>("StorePanel").alpha);
        Assert.Equal(0f, Scene.Find<CanvasGroup>("MessageBox").alpha);
        Assert.True(EngineHost.Tap("Buy SmallCreditPack"));
    }

    [Fact]
    public void APaidCreditPackAddsItsCreditsOnceConsumed()
    {
        LoadStore(GameBillingManager.MEDIUM_CREDIT_PACK);
        Assert.True(EngineHost.Tap("Buy MediumCreditPack"));
        Assert.Equal(20000, GameManager.TotalCredits);
        Assert.Equal("Item purchased!", Scene.Text("MessageTitle"));
        Assert.Equal("(Medium Credit Pack +20 000c)", Scene.Text("MessageItem"));
        // The credits arrive at the tap, and the pack is gone from the inventory afterwards, so it
        // has been consumed rather than kept as owned.
        Assert.False(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(GameBillingManager.MEDIUM_CREDIT_PACK));
        // The funds label only shows 20000 after another 0.6 s of frames.
        EngineHost.Run(0.6f);
        Assert.Equal("20000", Scene.Text("StoreFunds"));
    }

    [Fact]
    public void PaidPermanentItemsAreOwnedAndRestoredAtTheNextLaunch()
    {
        LoadStore(GameBillingManager.UNLOCK_SHIELDS, GameBillingManager.SUPPORT_INDIE_DEVS);
        Assert.True(EngineHost.Tap("UnlockShields"));
        Assert.Equal(5, GameManager.StartShields);
        Assert.Equal("1", Achievements.Achievement_shield_master);
        Assert.True(EngineHost.Tap("CloseMessage"));
        Assert.True(EngineHost.Tap("SupportIndieDevs"));
        Assert.Equal("yes", GameManager.SupportIndieDev);
        // Besides setting the support flag, buying the support item adds 2500 credits.
        Assert.Equal(2500, GameManager.TotalCredits);

        // The items read "Owned" when their screen is enabled again.
        Scene.Find<CanvasGroup>("StorePanel").gameObject.SetActive(false);
        // The panel is switched off first because SetActive runs the enable pass only when an
        // object goes from inactive to active. Activating a panel that is already active would not
        // refresh the "Owned" labels.
        Scene.Find<CanvasGroup>("StorePanel").gameObject.SetActive(true);
        Assert.Equal("Owned", Scene.Text("UnlockShields Cost"));
        Assert.Equal("Owned", Scene.Text("SupportIndieDevs Cost"));
        // Once a permanent item is owned, its button no longer takes taps.
        Assert.False(EngineHost.Tap("UnlockShields"));

        // A new launch on lost saves: init finds both in the inventory.
        Scene.New();
        Scene.RelaunchBilling(false);
        Scene.Load();
        Assert.Equal(5, GameManager.StartShields);
        Assert.Equal("yes", GameManager.SupportIndieDev);
    }
}
