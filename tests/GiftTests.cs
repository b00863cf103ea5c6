/*
 * Checks the menu's gift timer. Each test starts on fresh saves, and may backdate the saved
 * "giftTimer" stamp with Scene.HoursAgo. It then advances engine time and reads the gift labels,
 * the button state and the player's credits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GiftTests
{
    [Fact]
    public void FirstStartCountsDownThreeHoursWithTheGiftLocked()
    {
        Scene.New();
        Scene.Load();
        Assert.Equal("Next in:", Scene.Text("GiftNextIn"));
        // After the 0.1 s of Load, just under three hours remain, and the label shows 2h 59m
        // rather than 3h 0m.
        Assert.Equal("2h 59m", Scene.Text("GiftTimer"));
        Assert.False(EngineHost.Tap("GiftButton"));
    }

    [Fact]
    public void ATimerThreeHoursOldUnlocksTheGiftAndClaimingItStartsTheNextCountdown()
    {
        Scene.New();
        Scene.Load();
        // The stamp is backdated 3.01 hours, past the three-hour wait. Reload reads it again, as a
        // new launch would.
        PlayerPrefs.SetString("giftTimer", Scene.HoursAgo(3.01));
        Scene.Reload();
        Assert.Equal("Tap to get", Scene.Text("GiftNextIn"));
        Assert.Equal("300 Credits", Scene.Text("GiftTimer"));

        Assert.True(EngineHost.Tap("GiftButton"));
        Assert.Equal(300, GameManager.TotalCredits);
        Assert.Equal("+300 Credits", Scene.Text("GiftAddCredits"));
        Assert.Equal("Next in:", Scene.Text("GiftNextIn"));
        Assert.False(Scene.Find<Button>("GiftButton").interactable);
        // Claiming restarts the countdown at once. A short run lets the timer label refresh from
        // "300 Credits" back to a time.
        EngineHost.Run(0.1f);
        Assert.Equal("2h 59m", Scene.Text("GiftTimer"));
        EngineHost.Run(2.5f);
        // By about 2.6 s after the claim, the "+300 Credits" popup has faded out completely.
        Assert.Equal(0f, Scene.Find<CanvasGroup>("GiftAddCredits").alpha);

        // The claim is saved: the next launch counts down again.
        Scene.Reload();
        Assert.Equal("Next in:", Scene.Text("GiftNextIn"));
        Assert.False(Scene.Find<Button>("GiftButton").interactable);
    }

    [Fact]
    public void ACountdownReachingZeroUnlocksTheGift()
    {
        Scene.New();
        Scene.Load();
        // The stamp leaves about 2.5 seconds of the three hours. The 0.02 s Reload keeps the
        // countdown running into its last seconds.
        PlayerPrefs.SetString("giftTimer", Scene.HoursAgo(3.0 - 2.5 / 3600));
        Scene.Reload(0.02f);
        Assert.Equal("1 seconds", Scene.Text("GiftTimer"));
        // Crossing zero unlocks the gift while the scene runs, with no reload needed.
        EngineHost.Run(1.1f);
        Assert.Equal("Tap to get", Scene.Text("GiftNextIn"));
        Assert.True(Scene.Find<Button>("GiftButton").interactable);
    }
}
