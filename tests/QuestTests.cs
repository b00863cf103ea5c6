using UnityEngine;
using Xunit;

public class QuestTests
{
    [Fact]
    public void ClaimingAnEarnedQuestPaysItsRewardAndShowsTheNewFunds()
    {
        Scene.New();
        PlayerPrefs.SetInt("rndNumber01", 0);
        QuestStats.NearMissCounter = 10;
        Scene.Load();
        Assert.Equal("Claim", Scene.Text("Button NearMiss Text"));
        Assert.Equal("1", Scene.Text("NotificationText"));

        Assert.True(EngineHost.Tap("Button NearMiss"));
        Assert.Equal(100, GameManager.TotalCredits);
        Assert.Equal("Claimed", Scene.Text("Button NearMiss Text"));
        EngineHost.Run(0.6f);
        Assert.Equal("100", Scene.Text("Funds"));
    }
}
