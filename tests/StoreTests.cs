/*
 * Checks StoreItem purchases and the use of items in a race. Buying through TryPurchase or a "Buy
 * <id>" button takes the price from GameManager.TotalCredits and raises Count, and the counts are
 * saved. On the Items screen the "Use <id>" buttons spend one of an item and set its GameManager
 * race value.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Items are found by object name. Ids such as "HeadStartIem" are used as they stand.
    /// </summary>
    static StoreItem Item(string id)
    {
        return Scene.Find<StoreItem>(id);
    }

    [Fact]
    public void TryPurchaseTakesTheCostCountsUpAndDoublesANonConsumablesCost()
    {
        Scene.New();
        GameManager.TotalCredits = 5000;
        Scene.Load();
        Assert.True(EngineHost.Tap("Store"));
        // The magnet costs 1200: 5000 - 1200 = 3800. It is consumable, so its price stays at 1200.
        Assert.True(EngineHost.Tap("Buy MagnetItem"));
        Assert.Equal(3800, GameManager.TotalCredits);
        Assert.Equal(1, Item("MagnetItem").Count);
        Assert.Equal(1200, Item("MagnetItem").Price);

        StoreItem headStart = Item("HeadStartIem");
        // Made non-consumable, the head start costs 1500 (3800 - 2300), and the purchase doubles
        // its cost to 3000.
        headStart.isConsumable = false;
        Assert.True(headStart.TryPurchase());
        Assert.Equal(2300, GameManager.TotalCredits);
        Assert.Equal(3000, headStart.cost);
        Assert.Equal(3000, headStart.Price);

        // Counts are saved, so a relaunch keeps both purchases.
        Scene.Reload();
        Assert.Equal(1, Item("MagnetItem").Count);
        Assert.Equal(1, Item("HeadStartIem").Count);
    }

    [Fact]
    public void TryPurchaseRefusesShortCreditsAndAFullItem()
    {
        Scene.New();
        // 999 credits are too few for steering, whose price is 1000 (5000 - 4000 below). A refused
        // purchase leaves Count at 0.
        GameManager.TotalCredits = 999;
        Scene.Load();
        StoreItem steering = Item("SteeringSpeedItem");
        Assert.False(steering.TryPurchase());
        Assert.Equal(0, steering.Count);

        GameManager.TotalCredits = 5000;
        // With maxUpgradeCount at 1, the second purchase is refused even though enough credits
        // remain.
        steering.maxUpgradeCount = 1;
        Assert.True(steering.TryPurchase());
        Assert.False(steering.TryPurchase());
        Assert.Equal(1, steering.Count);
        Assert.Equal(4000, GameManager.TotalCredits);
    }

    [Fact]
    public void InRaceItemsShowTheirCountsAndUsingOneTurnsItOnForTheRace()
    {
        Scene.New();
        Scene.Load();
        string[] ids = { "NearMissComboItem", "HeadStartIem", "MagnetItem", "NearMissRadiusItem", "SteeringSpeedItem" };
        foreach (string id in ids)
            Item(id).Count = 1;
        Item("MagnetItem").Count = 2;
        // The Use buttons can't be tapped until the Items screen is shown. The 0.5 s run lets its
        // transition finish.
        Assert.False(EngineHost.Tap("Use MagnetItem"));
        Assert.True(EngineHost.Tap("Items"));
        Assert.Equal("2", Scene.Text("Use MagnetItem Count"));
        EngineHost.Run(0.5f);
        foreach (string id in ids)
            Assert.True(EngineHost.Tap("Use " + id));

        // Each use sets its own race value: a combo time, two flags, a radius and a steering
        // speed.
        Assert.Equal(1f, GameManager.ItemNearMissComboAddTime);
        Assert.True(GameManager.isItemHeadStartEnabled);
        Assert.True(GameManager.isItemMagnetEnabled);
        Assert.Equal(0.5f, GameManager.ItemNearMissRadiusAdd);
        Assert.Equal(10f, GameManager.ItemSteeringSpeedAdd);
        // The magnet still has one left, but its button is disabled after being used once in the
        // race.
        Assert.Equal("1", Scene.Text("Use MagnetItem Count"));
        Assert.Equal(0, Item("HeadStartIem").Count);
        Assert.False(Scene.Find<Button>("Use MagnetItem").interactable);
        // The bottom popup shows the message from the last item used.
        Assert.Equal("Steering Speed increased by 25%", Scene.Text("BottomInfoText"));

        // With none left, pressing does nothing.
        GameManager.isItemHeadStartEnabled = false;
        // Pressed with none left, the button doesn't turn the effect back on and doesn't change
        // the count.
        Scene.Find<CheckItensCountNotification>("Use HeadStartIem").OnPressed();
        Assert.False(GameManager.isItemHeadStartEnabled);
        Assert.Equal(0, Item("HeadStartIem").Count);
    }
}
