/*
 * Checks menu behaviour that depends on engine time: screen switches through MenuSystem, the
 * start-up FadeOverlay, the bottom and middle popups, and the version label. Each test loads a
 * fresh scene, then alternates EngineHost.Run with asserts on CanvasGroup alpha, interactable and
 * blocksRaycasts, so the checks show what happens partway through a fade and what happens after
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SwitchingScreensFadesTheOldOutThenTurnsItsInputOffAndFocusesTheNew()
    {
        Scene.New();
        // Loading with 0.5 s lets the start-up fades settle before the screens' alphas are read.
        Scene.Load(0.5f);
        MenuScreen main = Scene.Find<MenuScreen>("MainMenu");
        MenuScreen store = Scene.Find<MenuScreen>("StoreMenu");
        Assert.Equal(1f, main.CanvasGroup.alpha);
        Assert.Equal(0f, store.CanvasGroup.alpha);
        // The test gives the store a default item so it can check where focus lands after the
        // switch.
        store.defaultUIItem = Scene.Find<Transform>("StoreBack").gameObject;

        Assert.True(EngineHost.Tap("Store"));
        Assert.Same(store, GameManager.MenuSystem.CurrentScreen);
        // The new screen becomes current, takes focus and accepts input as soon as the button is
        // tapped, before its fade-in has run.
        Assert.Same(store.defaultUIItem, EventSystem.current.currentSelectedGameObject);
        Assert.True(store.CanvasGroup.interactable);
        EngineHost.Run(0.1f);
        // Halfway through the fade the old screen still blocks raycasts. Its input is only turned
        // off once its alpha reaches 0, as checked below.
        Assert.InRange(main.CanvasGroup.alpha, 0.01f, 0.99f);
        Assert.True(main.CanvasGroup.blocksRaycasts);
        EngineHost.Run(0.2f);
        Assert.Equal(0f, main.CanvasGroup.alpha);
        Assert.False(main.CanvasGroup.interactable);
        Assert.Equal(1f, store.CanvasGroup.alpha);
        // The main screen is now hidden and not interactable, so its Store button can't be tapped.
        Assert.False(EngineHost.Tap("Store"));

        // Going back reverses the switch. After 0.3 s the store has stopped blocking raycasts.
        Assert.True(EngineHost.Tap("StoreBack"));
        EngineHost.Run(0.3f);
        Assert.Same(main, GameManager.MenuSystem.CurrentScreen);
        Assert.False(store.CanvasGroup.blocksRaycasts);
    }

    [Fact]
    public void AZeroFadeIsInstantAndCallsBackAtOnce()
    {
        Scene.New();
        Scene.Load();
        MenuScreen items = Scene.Find<MenuScreen>("StoreItensIngameMenu");
        int calls = 0;
        // With a zero duration, Show finishes before it returns: the callback has already run and
        // no engine time is needed.
        items.Show(0f, MenuScreen.TransitionDirection.Forward, () => calls++);
        Assert.Equal(1, calls);
        Assert.Equal(1f, items.CanvasGroup.alpha);
        Assert.True(items.CanvasGroup.interactable);
        items.Hide(0f, MenuScreen.TransitionDirection.Back, () => calls++);
        Assert.Equal(2, calls);
        Assert.Equal(0f, items.CanvasGroup.alpha);
        Assert.False(items.CanvasGroup.blocksRaycasts);
    }

    [Fact]
    public void TheOverlayFadesOutAtStartAndBackInOnFadeOut()
    {
        Scene.New();
        // 0.5 s into the load the overlay is still partway through its fade. With 0.6 s more it is
        // fully transparent, so the fade ends somewhere between 0.5 s and 1.1 s.
        Scene.Load(0.5f);
        CanvasGroup overlay = Scene.Find<CanvasGroup>("FadeOverlay");
        Assert.InRange(overlay.alpha, 0.01f, 0.99f);
        EngineHost.Run(0.6f);
        Assert.Equal(0f, overlay.alpha);
        // OnFadeOut runs the overlay the other way, back to fully opaque within 1.1 s.
        Scene.Find<FadeIn>("FadeOverlay").OnFadeOut();
        EngineHost.Run(1.1f);
        Assert.Equal(1f, overlay.alpha);
    }

    [Fact]
    public void APopupMessageShowsForAboutThreeSecondsAndANewOneIsNotCutShort()
    {
        Scene.New();
        Scene.Load();
        CanvasGroup bottom = Scene.Find<CanvasGroup>("BottomInfo");
        // The message is fully visible at 0.6 s and gone by 3.1 s, which fits a display of about
        // three seconds.
        GameManager.ShowBottomInfo("first", Color.red);
        EngineHost.Run(0.6f);
        Assert.Equal(1f, bottom.alpha);
        Assert.Equal("first", Scene.Text("BottomInfoText"));
        EngineHost.Run(2.5f);
        Assert.Equal(0f, bottom.alpha);

        GameManager.ShowBottomInfo("second", Color.red);
        EngineHost.Run(2.7f);
        // "third" arrives 2.7 s into "second", just before the earlier message would hide. It is
        // still visible 1 s later, so the old hide doesn't cut the new message short.
        GameManager.ShowBottomInfo("third", Color.yellow);
        EngineHost.Run(1f);
        Assert.Equal(1f, bottom.alpha);
        Assert.Equal("third", Scene.Text("BottomInfoText"));
        EngineHost.Run(2.2f);
        Assert.Equal(0f, bottom.alpha);

        // The middle popup puts a "+" in front of the text it is given.
        GameManager.ShowPlusSignScoreText("50", Color.yellow);
        EngineHost.Run(1f);
        Assert.Equal("+50", Scene.Text("MiddleInfoText"));
        Assert.Equal(1f, Scene.Find<CanvasGroup>("MiddleInfo").alpha);
        // RemoveTextOnScreen hides the popup at once. After 3 s more it is still hidden, so no
        // pending step shows it again.
        Scene.Find<MiddleScreenInfoPopup>("MiddleInfo").RemoveTextOnScreen();
        Assert.Equal(0f, Scene.Find<CanvasGroup>("MiddleInfo").alpha);
        EngineHost.Run(3f);
        Assert.Equal(0f, Scene.Find<CanvasGroup>("MiddleInfo").alpha);
    }

    [Fact]
    public void TheVersionLabelShowsTheApplicationsVersion()
    {
        Scene.New();
        Scene.Load();
        Assert.Equal("Version " + Application.version, Scene.Text("Version"));
    }
}
