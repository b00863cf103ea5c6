/*
 * Shows a colored message that gets a scale kick, fades in, holds, then fades out through
 * SimpleTween. isShowing and alphaTween track the current fade, so a new message or
 * RemoveTextOnScreen cancels it first.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.UI;

public class InfoPopup : MonoBehaviour
{
    CanvasGroup canvasGroup;
    Text text;
    SimpleTween.Tween alphaTween;
    bool isShowing;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        text = GetComponentInChildren<Text>();
        canvasGroup.alpha = 0;
    }

    void ShowInfoPopup(float duration, float fadeTime)
    {
        if (isShowing)
        {
            SimpleTween.SimpleTweener.RemoveTween(alphaTween);
        }

        isShowing = true;
        KickItem(text.transform, 1.3f, 0.5f);

        // The fade-out is created only once the fade-in completes, and it is delayed by duration.
        // With fadeTime 0.5 and duration 2, the text is fully visible at 0.5 s and starts fading
        // at 2.5 s.
        alphaTween = SimpleTween.SimpleTweener.AddTween(() => { return canvasGroup.alpha; }, (x) => { canvasGroup.alpha = x; }, 1.0f, fadeTime)
            .OnCompleted(() =>
            {
                alphaTween = SimpleTween.SimpleTweener.AddTween(() => { return canvasGroup.alpha; }, (x) => { canvasGroup.alpha = x; }, 0, fadeTime)
                    .Delay(duration)
                    .OnCompleted(() =>
                    {
                        isShowing = false;
                    });
            });
    }

    void KickItem(Transform item, float amount, float time)
    {
        // Resetting the scale to one first keeps repeated kicks from compounding, so the target is
        // always 1.3 times normal size.
        item.localScale = Vector3.one;
        SimpleTween.SimpleTweener.AddTween(() => { return item.localScale; }, (x) => { item.localScale = x; }, amount * item.localScale, time).Ease(SimpleTween.Easing.EaseKick);
    }

    public void ShowMessage(string message, float duration, float fadeTime, Color mColor)
    {
        text.color = mColor;
        text.text = message;
        ShowInfoPopup(duration, fadeTime);
    }

    public void RemoveTextOnScreen()
    {
        if (isShowing)
        {
            SimpleTween.SimpleTweener.RemoveTween(alphaTween);
        }
        canvasGroup.alpha = 0;
    }
}
