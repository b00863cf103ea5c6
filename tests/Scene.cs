using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Tests change the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the start's menu scene, and finds its objects by name.</summary>
static class Scene
{
    /// <summary>A new empty scene on fresh saves, as before a first launch.</summary>
    public static void New()
    {
        EngineHost.NewScene();
        PlayerPrefs.DeleteAll();
    }

    public static void Load(float seconds = 0.1f)
    {
        MenuScene.Load();
        EngineHost.Run(seconds);
    }

    /// <summary>The app launched again on the same saves.</summary>
    public static void Reload(float seconds = 0.1f)
    {
        EngineHost.NewScene();
        Load(seconds);
    }

    /// <summary>The billing plug-in as at a new launch; GameBillingManager sets it up again.</summary>
    public static void RelaunchBilling(bool newAccount)
    {
        typeof(GameBillingManager).GetField("ListnersAdded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        AndroidInAppPurchaseManager.ResetForTest(newAccount);
    }

    public static T Find<T>(string name)
    {
        return EngineHost.Find<T>(name);
    }

    public static string Text(string name)
    {
        return Find<Text>(name).text;
    }

    public static CheckQuestCount Quests
    {
        get { return Find<CheckQuestCount>("Quests"); }
    }

    public static string HoursAgo(double hours)
    {
        return DateTime.Now.AddHours(-hours).ToBinary().ToString();
    }
}
