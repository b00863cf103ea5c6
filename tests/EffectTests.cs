using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    /// <summary>
    /// Builds the immunity popup on a freshly loaded scene. It has a countdown child holding the
    /// countdown and shield images, and three separate UI objects wired into its icon and canvas
    /// fields. One frame runs before the popup is returned.
    /// </summary>
    static ImmunityInfoPopup ImmunityPopup()
    {
        Scene.New();
        Scene.Load();
        var popup = MenuScene.Ui("ImmunityPopup", null, typeof(CanvasGroup), typeof(ImmunityInfoPopup)).GetComponent<ImmunityInfoPopup>();
        Transform countdown = MenuScene.Ui("ImmunityCountdown", popup.transform).transform;
        MenuScene.Ui("CountDownImage", countdown, typeof(Image));
        MenuScene.Ui("ShieldImage", countdown, typeof(Image));
        popup.centerImmunityIcon = (RectTransform)MenuScene.Ui("ImmunityIcon", null).transform;
        popup.centerSlowSpeedIcon = (RectTransform)MenuScene.Ui("SlowSpeedIcon", null).transform;
        popup.SlowSpeedCanvas = (RectTransform)MenuScene.Ui("SlowSpeedCanvas", null, typeof(CanvasGroup)).transform;
        EngineHost.Run(0.02f);
        return popup;
    }

    [Fact]
    public void TheShieldLastsForDurationPlusFadeTime()
    {
        ImmunityInfoPopup popup = ImmunityPopup();
        popup.ShowImmunityCountdown(5f, 1f, Color.yellow, "10", true);
        Assert.True(GameManager.Player.isInvincible);
        Assert.Equal(1f, popup.GetComponent<CanvasGroup>().alpha);
        Assert.Equal("+10", Scene.Text("MiddleInfoText"));
        Assert.Equal("Immunity Points = 10", Scene.Text("BottomInfoText"));
        // With a duration of 5 and a fade of 1, the shield still holds at 5.8 s and is gone at 6.1
        // s. It therefore ends at duration plus fade, 6 s, when the popup is also fully faded out.
        EngineHost.Run(5.8f);
        Assert.True(GameManager.Player.isInvincible);
        EngineHost.Run(0.3f);
        Assert.False(GameManager.Player.isInvincible);
        Assert.Equal(0f, popup.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void ASecondCountdownIsNotEndedByTheFirst()
    {
        ImmunityInfoPopup popup = ImmunityPopup();
        popup.ShowImmunityCountdown(5f, 1f, Color.yellow, "10", false);
        EngineHost.Run(3f);
        popup.ShowImmunityCountdown(5f, 1f, Color.yellow, "10", false);
        // The first countdown alone would end at 6 s. At 6.5 s the shield still holds because the
        // second one, started at 3 s, runs until 3 + 6 = 9 s. By 9.1 s it is off.
        EngineHost.Run(3.5f);
        Assert.True(GameManager.Player.isInvincible);
        EngineHost.Run(2.6f);
        Assert.False(GameManager.Player.isInvincible);
    }

    [Fact]
    public void AVisibleSlowSpeedCanvasShiftsTheTwoIconsApart()
    {
        ImmunityInfoPopup popup = ImmunityPopup();
        popup.SlowSpeedCanvas.GetComponent<CanvasGroup>().alpha = 0f;
        popup.ShowImmunityCountdown(5f, 1f, Color.yellow, "10", false);
        // The layout depends on the slow-speed canvas alpha. At alpha 0 the immunity icon keeps
        // offsetMin.x at 0, and at alpha 1 both icons take the shifted offsets checked below.
        Assert.Equal(0f, popup.centerImmunityIcon.offsetMin.x);
        popup.SlowSpeedCanvas.GetComponent<CanvasGroup>().alpha = 1f;
        popup.ShowImmunityCountdown(5f, 1f, Color.yellow, "10", false);
        Assert.Equal(-35.5f, popup.centerImmunityIcon.offsetMax.x);
        Assert.Equal(42.6f, popup.centerSlowSpeedIcon.offsetMin.x);
        Assert.Equal(-235f, popup.centerSlowSpeedIcon.offsetMax.y);
    }

    [Fact]
    public void ARollTurnsTheBlockAQuarterTurnLandsItAtItsHeightAndRests()
    {
        Scene.New();
        var roll = new GameObject("Block").AddComponent<RollObjDir>();
        roll.transform.position = new Vector3(0f, 0.5f, 0f);
        roll.MoveObjTo = RollObjDir.MoveTo.Left;
        // A block resting at height 0.5 has not moved after 1 s. By 1.7 s it has landed about one
        // unit left, at the same height, with its up axis turned to -x by the quarter turn.
        EngineHost.Run(1f);
        Assert.Equal(0f, roll.transform.position.x);
        EngineHost.Run(0.7f);
        Vector3 landed = roll.transform.position;
        Assert.InRange(landed.x, -1.05f, -0.95f);
        Assert.Equal(0.5f, landed.y);
        Assert.Equal(-1f, roll.transform.up.x, 4);
        // It rests for the next 2 s. After 2 more it has rolled again, to about x = -2.
        EngineHost.Run(2f);
        Assert.Equal(landed.x, roll.transform.position.x);
        EngineHost.Run(2f);
        Assert.InRange(roll.transform.position.x, -2.05f, -1.95f);
        Assert.Equal(0.5f, roll.transform.position.y);
    }

    [Fact]
    public void SlideMotionFollowsItsCurveAndStopsWithAStoppedPlayer()
    {
        Scene.New();
        Scene.Load();
        var slide = new GameObject("Slider").AddComponent<SlideMotion>();
        slide.transform.localPosition = new Vector3(5f, 0f, 0f);
        EngineHost.Run(0.5f);
        float y = slide.transform.localPosition.y;
        Assert.InRange(y, 0f, 1f);
        Assert.Equal(5f, slide.transform.localPosition.x);
        EngineHost.Run(0.5f);
        Assert.NotEqual(y, slide.transform.localPosition.y);

        GameManager.Player.SpeedMultiplier = 0f;
        y = slide.transform.localPosition.y;
        EngineHost.Run(1f);
        // With the speed multiplier at 0, y stays fixed for a whole second.
        Assert.Equal(y, slide.transform.localPosition.y);

        GameManager.Player.SpeedMultiplier = 1f;
        // A flat curve at 0.25 evaluates to 0.25 at any time, so one frame showing y = 0.25 proves
        // y is taken straight from the curve.
        slide.motionCurve = new AnimationCurve(new Keyframe(0f, 0.25f), new Keyframe(1f, 0.25f));
        EngineHost.Run(0.02f);
        Assert.Equal(0.25f, slide.transform.localPosition.y);
    }

    [Fact]
    public void FloatingAndRandomScaleAndOffsetStayWithinTheirRanges()
    {
        Scene.New();
        var floating = new GameObject("Floating").AddComponent<FloatingEffect>();
        floating.transform.position = new Vector3(0f, 1f, 0f);
        var blocks = new GameObject("Blocks").AddComponent<BlocksChange>();
        blocks.ChangeScale = blocks.ChangeOffset = true;
        blocks.minScale = blocks.minOffset = new Vector3(1f, 2f, 3f);
        blocks.maxScale = blocks.maxOffset = new Vector3(2f, 3f, 4f);
        var scaler = new GameObject("Scaler").AddComponent<RandomScaler>();
        scaler.minScale = new Vector3(0.5f, 0.5f, 0.5f);
        // Starting with low above and high below any real height makes the first sample replace
        // both. The 400 frames of 0.02 s cover 8 s, and the float must swing between 0.05 and 0.1
        // on each side of y = 1.
        float low = 2f, high = 0f;
        for (int i = 0; i < 400; i++)
        {
            EngineHost.Run(0.02f);
            low = Math.Min(low, floating.transform.position.y);
            high = Math.Max(high, floating.transform.position.y);
        }
        Assert.InRange(low, 0.9f, 0.95f);
        Assert.InRange(high, 1.05f, 1.1f);
        // The scale and offset ranges are the same, so one loop checks both localScale and
        // localPosition against them.
        foreach (Vector3 v in new[] { blocks.transform.localScale, blocks.transform.localPosition })
        {
            Assert.InRange(v.x, 1f, 2f);
            Assert.InRange(v.y, 2f, 3f);
            Assert.InRange(v.z, 3f, 4f);
        }
        Assert.InRange(scaler.transform.localScale.y, 0.5f, 1f);
    }
}
