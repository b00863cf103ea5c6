/*
 * Checks the five quest slots. Each slot's saved "rndNumber0N" index picks a description and a
 * credit reward from that slot's arrays. QuestStats counters decide whether a quest is earned, and
 * the claim state decides which button label shows: "Not Yet", "Claim" or "Claimed". A four-hour
 * window, with its start saved in "sysString", rerolls the slots. Tests pin indexes and counters
 * before Load so the quest in a slot is known.
 */
using System;
using UnityEngine;
using Xunit;

public class QuestTests
{
    [Fact]
    public void ClaimingAnEarnedQuestPaysItsRewardAndShowsTheNewFunds()
    {
        Scene.New();
        // Slot 1 is pinned to quest 0 and the near-miss counter set to 10. The assertions below
        // show this is enough to earn that quest.
        PlayerPrefs.SetInt("rndNumber01", 0);
        QuestStats.NearMissCounter = 10;
        Scene.Load();
        Assert.Equal("Claim", Scene.Text("Button NearMiss Text"));
        // The badge counts the quests that are earned but not yet claimed.
        Assert.Equal("1", Scene.Text("NotificationText"));

        Assert.True(EngineHost.Tap("Button NearMiss"));
        Assert.Equal(100, GameManager.TotalCredits);
        Assert.Equal("Claimed", Scene.Text("Button NearMiss Text"));
        // Funds is read after 0.6 s of engine time, and by then it shows the paid reward.
        EngineHost.Run(0.6f);
        Assert.Equal("100", Scene.Text("Funds"));
    }

    [Fact]
    public void FirstStartPicksSavesAndShowsEachSlotsQuest()
    {
        Scene.New();
        Scene.Load();
        CheckQuestCount quests = Scene.Quests;
        string[][] descriptions = { quests.QuestDescription01, quests.QuestDescription02, quests.QuestDescription03, quests.QuestDescription04, quests.QuestDescription05 };
        int[][] credits = { quests.QuestCredits01, quests.QuestCredits02, quests.QuestCredits03, quests.QuestCredits04, quests.QuestCredits05 };
        string[] slots = { "NearMiss", "Survive", "Distance", "Videos", "GameComplete" };
        for (int i = 0; i < 5; i++)
        {
            // The default of -1 makes a missing saved pick fail the range check.
            int index = PlayerPrefs.GetInt("rndNumber0" + (i + 1), -1);
            Assert.InRange(index, 0, descriptions[i].Length - 1);
            // A quest label is its description, a newline, then "Reward <credits>C".
            Assert.Equal(descriptions[i][index] + Environment.NewLine + "Reward " + credits[i][index] + "C", Scene.Text("Quest " + slots[i]));
            Assert.Equal("Not Yet", Scene.Text("Button " + slots[i] + " Text"));
        }
        // With nothing earned the badge is empty rather than "0".
        Assert.Equal(string.Empty, Scene.Text("NotificationText"));

        // The pick is saved, so a relaunch shows the same quest instead of rolling a new one.
        string first = Scene.Text("Quest Videos");
        Scene.Reload();
        Assert.Equal(first, Scene.Text("Quest Videos"));
    }

    [Fact]
    public void AClaimedSlotCannotBeClaimedAgainAndAWrongButtonOnlyRechecks()
    {
        Scene.New();
        PlayerPrefs.SetInt("rndNumber02", 0);
        QuestStats.EventsCounter = 3;
        Scene.Load();
        Assert.True(EngineHost.Tap("Button Survive"));
        // A second tap on a claimed slot is refused.
        Assert.False(EngineHost.Tap("Button Survive"));
        Scene.Reload();
        // The claim survives a relaunch, and the 150 credits were paid only once.
        Assert.Equal("Claimed", Scene.Text("Button Survive Text"));
        Assert.False(EngineHost.Tap("Button Survive"));
        Assert.Equal(150, GameManager.TotalCredits);

        // A counter reached after the check shows only once CheckQuests runs again.
        PlayerPrefs.SetInt("rndNumber04", 0);
        QuestStats.VideoCounter = 1;
        Assert.Equal("Not Yet", Scene.Text("Button Videos Text"));
        // A button name no slot matches pays nothing. ClaimReward still rechecks, so the Videos
        // slot now shows Claim.
        Scene.Quests.ClaimReward("Button Nothing");
        Assert.Equal("Claim", Scene.Text("Button Videos Text"));
        Assert.Equal("Claimed", Scene.Text("Button Survive Text"));
        Assert.Equal(150, GameManager.TotalCredits);
        // Only the unclaimed Videos quest counts toward the badge. The claimed Survive quest
        // doesn't.
        Assert.Equal("1", Scene.Text("NotificationText"));
    }

    [Fact]
    public void OnTheStoreScreenTheCountGoesToTheStoresBadge()
    {
        Scene.New();
        PlayerPrefs.SetInt("rndNumber05", 0);
        QuestStats.GameCompleteCounter = 3;
        Scene.Load();
        // While the store screen is current, the quest count goes to the store's badge, and that
        // badge is turned on.
        Assert.True(EngineHost.Tap("Store"));
        Scene.Quests.CheckQuests();
        Assert.Equal("1", Scene.Text("StoreNotificationText"));
        Assert.True(Scene.Quests.NotificationInStore.enabled);
    }

    [Fact]
    public void AfterFourHoursClaimedAndUnfinishedSlotsAreRerolledAndAnEarnedOneIsKept()
    {
        Scene.New();
        // Slot 1 is earned and then claimed below, slot 2 is left unfinished with one event, and
        // slot 3 is pinned to quest 2 with enough distance to earn it.
        PlayerPrefs.SetInt("rndNumber01", 0);
        PlayerPrefs.SetInt("rndNumber03", 2);
        QuestStats.NearMissCounter = 10;
        QuestStats.EventsCounter = 1;
        QuestStats.DistanceCounter = 20000f;
        Scene.Load();
        Assert.True(EngineHost.Tap("Button NearMiss"));
        string earned = Scene.Text("Quest Distance");
        // A quest finished in a race after the menu's last check is kept too.
        PlayerPrefs.SetInt("rndNumber04", 0);
        QuestStats.VideoCounter = 1;

        // The window start is moved 4.5 hours back, past the four-hour window, so the next launch
        // rerolls.
        PlayerPrefs.SetString("sysString", Scene.HoursAgo(4.5));
        Scene.Reload();
        // The claimed slot is reset: its label goes back to Not Yet and its claimed flag to 0. The
        // unfinished slot's counter is reset to 0.
        Assert.Equal("Not Yet", Scene.Text("Button NearMiss Text"));
        Assert.Equal(0, PlayerPrefs.GetInt("NearMissCounterClaimed"));
        Assert.Equal(0, QuestStats.EventsCounter);
        // The earned but unclaimed slot keeps both its index and its label.
        Assert.Equal(2, PlayerPrefs.GetInt("rndNumber03"));
        Assert.Equal(earned, Scene.Text("Quest Distance"));
        Assert.Equal("Claim", Scene.Text("Button Distance Text"));
        Assert.Equal("Claim", Scene.Text("Button Videos Text"));
        // The reroll saves a new window start at about the current time.
        Assert.True(DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString"))) > DateTime.Now.AddMinutes(-1));
    }

    [Fact]
    public void TheCountdownShowsHoursThenMinutesAndRerollsAtZero()
    {
        Scene.New();
        Scene.Load();
        // A fresh window shows 3 hours 59 minutes, using the hour and minute units.
        Assert.Equal(new[] { "3", "59", "H", "Min" }, CountdownTexts());

        PlayerPrefs.SetInt("rndNumber01", 0);
        QuestStats.NearMissCounter = 10;
        Scene.Quests.CheckQuests();
        Assert.True(EngineHost.Tap("Button NearMiss"));
        // The window start leaves about 3.5 seconds. Under an hour the display switches to minutes
        // and seconds, with the seconds padded to two digits.
        PlayerPrefs.SetString("sysString", Scene.HoursAgo(4.0 - 3.5 / 3600));
        Scene.Reload(0.02f);
        Assert.Equal(new[] { "0", "02", "M", "Sec" }, CountdownTexts());
        Assert.Equal("Claimed", Scene.Text("Button NearMiss Text"));

        // The window ends during these 3 s, and the claimed slot is reset by the reroll.
        EngineHost.Run(3f);
        Assert.Equal("Not Yet", Scene.Text("Button NearMiss Text"));
        Assert.Equal(0, PlayerPrefs.GetInt("NearMissCounterClaimed"));
        EngineHost.Run(1f);
        Assert.Equal(new[] { "3", "59", "H", "Min" }, CountdownTexts());

        // A window that is already over rerolls at the next tick.
        PlayerPrefs.SetString("sysString", Scene.HoursAgo(4.5));
        // InitializeTimer rereads the backdated stamp. One tick then finds the window over,
        // rerolls, and saves a new start.
        QuestCountdownTimer.InitializeTimer();
        EngineHost.Run(0.1f);
        Assert.True(DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString"))) > DateTime.Now.AddMinutes(-1));
    }

    /// <summary>
    /// The order is hours value, minutes value, hours unit, minutes unit.
    /// </summary>
    static string[] CountdownTexts()
    {
        return new[] { Scene.Text("QuestTimerHours"), Scene.Text("QuestTimerMinutes"), Scene.Text("QuestTimerHoursUnit"), Scene.Text("QuestTimerMinutesUnit") };
    }
}
