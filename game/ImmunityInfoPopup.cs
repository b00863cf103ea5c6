/*
 * Shows a timed immunity indicator: a shield icon and a circular countdown ring that drains while
 * the player is marked invincible. ShowImmunityCountdown is the entry point. It cancels any
 * running countdown and places the icons according to whether the slow-speed canvas is visible. It
 * can also post score texts through GameManager, then starts the DOTween animations. The ring's
 * completion callback hides the popup and clears invincibility. Start must run first, since it
 * caches the CanvasGroup and the child images found by path.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.UI;
using DG.Tweening;

public class ImmunityInfoPopup : MonoBehaviour
{
    CanvasGroup canvasGroup;

    Image immunityCountdownCircularProgress;

    Image immunityShieldImage;
    
    public RectTransform centerImmunityIcon;
    
    public RectTransform centerSlowSpeedIcon;
    
    public RectTransform SlowSpeedCanvas;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        immunityCountdownCircularProgress = transform.FindChild("ImmunityCountdown/CountDownImage").GetComponent<Image>();
        immunityShieldImage = transform.FindChild("ImmunityCountdown/ShieldImage").GetComponent<Image>();
        canvasGroup.alpha = 0;
    }

    void AdjustImagesPosition()
    {   //centertheImmunityImages
        // Only an alpha of exactly 0 counts as hidden. Setting offsetMin equal to offsetMax keeps
        // each icon's size and only shifts it, so with both shown the icons sit about 78 units
        // apart (-35.5 and 42.6).
        if (SlowSpeedCanvas.GetComponent<CanvasGroup>().alpha == 0)
        {   //only immunity image appear
            centerImmunityIcon.offsetMin = new Vector2(0.0f, -235.0f);
            centerImmunityIcon.offsetMax = new Vector2(0.0f, -235.0f);
        }
        else
        {   //both Immunity and SlowSpeedCanvas appear to be shown
            centerImmunityIcon.offsetMin = new Vector2(-35.5f, -235f);
            centerImmunityIcon.offsetMax = new Vector2(-35.5f, -235f);
            centerSlowSpeedIcon.offsetMin = new Vector2(42.6f, -235f);
            centerSlowSpeedIcon.offsetMax = new Vector2(42.6f, -235f);
        }
    }

    public void ShowImmunityCountdown(float duration, float fadeTime, Color mColor,string mPoints, bool showTextMessages)
    {
        StopImmunityTweens();
        AdjustImagesPosition(); //adjust images position every time the countdown is shown.
        canvasGroup.alpha = 1;

        if (showTextMessages)
        {   
            GameManager.ShowPlusSignScoreText(mPoints, mColor);
            GameManager.ShowBottomInfo("Immunity Points = " + mPoints, mColor);
        }
        StartImmunityTween(duration, fadeTime);
    }

    void StartImmunityTween(float duration, float fadeTime)
    {
        PlayerControl player = GameManager.Player;
        // Invincibility stays on until the ring's fill tween completes. DOKill(false) in
        // StopImmunityTweens stops that tween without running its completion callback.
        player.isInvincible = true;
        
        immunityCountdownCircularProgress.GetComponent<RectTransform>().transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        immunityCountdownCircularProgress.transform.DOScale(1.0f, 0.3f); // this is to give a feel that the circle counting is starting and has already completed

        immunityShieldImage.GetComponent<RectTransform>().transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        immunityShieldImage.transform.DOScale(1.0f, 0.3f);// this is to give a feel that the shield sign is starting and has already completed

        immunityShieldImage.color = new Color(immunityShieldImage.color.r, immunityShieldImage.color.g, immunityShieldImage.color.b, 1);
        // The shield fades over duration from the start, while the ring waits fadeTime first. With
        // duration 5 and fadeTime 1, the shield is gone at 5 s, and the popup hides and
        // invincibility ends at 6 s.
        immunityShieldImage.DOFade(0.0f, duration);
        
        immunityCountdownCircularProgress.color = new Color(immunityCountdownCircularProgress.color.r, immunityCountdownCircularProgress.color.g, immunityCountdownCircularProgress.color.b, 1);
        immunityCountdownCircularProgress.DOFade(0.5f, duration).SetDelay(fadeTime);

        immunityCountdownCircularProgress.fillAmount = 1;
        immunityCountdownCircularProgress.DOFillAmount(0, duration).SetDelay(fadeTime)
            .OnComplete(() =>
            {
                canvasGroup.alpha = 0;
                player.isInvincible = false;
            });
    }

    public void StopImmunityTweens()
    {
        immunityCountdownCircularProgress.DOKill(false);
        immunityShieldImage.DOKill(false);
        canvasGroup.alpha = 0;
    }
}
