/*
 * Shows purchase results and a floating credit gain over the store UI. Awake stores the component
 * in the static instance and every static method goes through it, so they need this component
 * already awake in the scene. ShowCanvasMessageUI dims and locks the store while raising a scaled
 * message box, and HideCanvasMessageOnClickUI, also called from Awake, reverses that.
 * ShowPlusSignMessage animates the gain text and refreshes the funds label when its animation
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

using SimpleTween;

using DG.Tweening;

/// <summary>
/// Message UI in App and Add Score alert
/// </summary>
public class MessageInAppUI : MonoBehaviour
{
    public GameObject StoreUI;

    public GameObject MessageBoxUI;
    public Text MessageBoxUIText;
    public Text MessageBoxUIItemText;
    public Text MessageBoxUIErrorCodeText;

    private SimpleTween.Tween plusTween;

    public Text AddCreditsText;
    public Text availableFunds;

    public static MessageInAppUI instance;
	
	// Use this for initialization
	void Awake ()
    {
        // Set before HideCanvasMessageOnClickUI runs below, since that method reads every field
        // through instance.
        instance = this;

        //Check for UI text reference
        if (availableFunds == null)
        {
            Debug.LogError("AvailableFunds Text gameobject Canvas UI not assigned in the inspector");
        }

        AddCreditsText.text = "";

        HideCanvasMessageOnClickUI();

        instance.MessageBoxUI.GetComponent<RectTransform>().localPosition = new Vector3 (0f, 0f, -100f);
	}
	
    /// <summary>
    /// Show message box with result message
    /// </summary>
    /// <param name="isSuccess"></param>
    /// <param name="msg"></param>
    /// <param name="errorCode"></param>
    public static void ShowCanvasMessageUI(bool isSuccess, string msg, string errorCode)
    {
        // Half alpha with blocksRaycasts off makes the store look dimmed and ignore clicks until
        // the box is hidden again.
        instance.StoreUI.GetComponent<CanvasGroup>().blocksRaycasts = false;
        instance.StoreUI.GetComponent<CanvasGroup>().alpha = 0.5f;

        if (isSuccess)
        {
            //Play sound
            SoundManager.PlaySfx("BuyItem");

            instance.MessageBoxUIText.color = new Color(181 / 255f, 235 / 255f, 128 / 255f, 255 / 255f);
            instance.MessageBoxUIText.text = "Item purchased!";

            instance.MessageBoxUIItemText.color = new Color(181 / 255f, 235 / 255f, 128 / 255f, 255 / 255f);
            instance.MessageBoxUIItemText.text = msg;

            instance.MessageBoxUIErrorCodeText.text = "";
        }
        else
        {
            instance.MessageBoxUIText.color = Color.red;
            instance.MessageBoxUIText.text = "Purchase Failed!";

            instance.MessageBoxUIItemText.color = new Color(255 / 255f, 216 / 255f, 128 / 255f, 255 / 255f);
            instance.MessageBoxUIItemText.text = msg;

            instance.MessageBoxUIErrorCodeText.color = new Color(255 / 255f, 216 / 255f, 128 / 255f, 255 / 255f);
            instance.MessageBoxUIErrorCodeText.text = "Error Code: " + errorCode;
        }

        instance.MessageBoxUI.GetComponent<CanvasGroup>().alpha = 1;
        instance.MessageBoxUI.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // Scales the box up to half size over 0.4 seconds with an overshoot;
        // HideCanvasMessageOnClickUI shrinks it back to 0.1.
        instance.MessageBoxUI.transform.DOScale(0.5f, 0.4f).SetEase(Ease.OutBack);
    }

    public static void ShowPlusSignMessage(string msg)
    {
        if (instance.AddCreditsText != null)
        {
            // Stopping the previous run first lets rapid gains restart cleanly; DOKill(true)
            // completes the upward move, so the y read below is back at its resting value.
            if (instance.plusTween != null)
            {
                SimpleTweener.RemoveTween(instance.plusTween);
                instance.AddCreditsText.transform.DOKill(true);
            }

            instance.AddCreditsText.transform.localScale = Vector3.one;
            instance.AddCreditsText.text = msg;

            float restingY = instance.AddCreditsText.transform.localPosition.y;

            // The text starts 50 units below rest and rises back over 0.5 seconds; e.g. a resting
            // y of 120 starts at 70 and ends at 120.
            instance.AddCreditsText.transform.localPosition = new Vector3(instance.AddCreditsText.transform.localPosition.x,
                restingY - 50f, //initial position
                instance.AddCreditsText.transform.localPosition.z);

            instance.AddCreditsText.transform.DOLocalMoveY(instance.AddCreditsText.transform.localPosition.y + 50f, 0.5f); //ease

            // Grows the text to 3.5 times its size over the same 0.5 seconds; the funds label is
            // refreshed only on completion, so a caller that adds to TotalCredits right after this
            // call still sees the new total displayed.
            instance.plusTween = SimpleTweener.AddTween<Vector3>(() => instance.AddCreditsText.transform.localScale,
                x => instance.AddCreditsText.transform.localScale = x,
                3.5f * instance.AddCreditsText.transform.localScale,
                0.5f)
                .Ease(Easing.EaseKick)
                .OnCompleted(() =>
                    {
                        instance.AddCreditsText.text = "";
                        instance.availableFunds.text = "" + GameManager.TotalCredits;
                        instance.AddCreditsText.transform.localPosition = new Vector3(instance.AddCreditsText.transform.localPosition.x,
                            restingY, //initial position
                            instance.AddCreditsText.transform.localPosition.z);
                    });
        }
    }

    public void HideCanvasMessageOnClickUI()
    {
        // Restores the store to full opacity and input, then hides the box and stops it catching
        // clicks.
        instance.StoreUI.GetComponent<CanvasGroup> ().blocksRaycasts = true;
        instance.StoreUI.GetComponent<CanvasGroup> ().alpha = 1;

        instance.MessageBoxUI.GetComponent<CanvasGroup> ().alpha = 0; 
        instance.MessageBoxUI.GetComponent<CanvasGroup> ().blocksRaycasts = false;

        instance.MessageBoxUI.transform.DOScale(0.1f, 0.2f);
    }
}
