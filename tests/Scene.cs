using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Tests change the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the start's menu scene on fresh saves, as a first launch.</summary>
static class Scene
{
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

    public static string Text(string name)
    {
        return EngineHost.Find<Text>(name).text;
    }
}
