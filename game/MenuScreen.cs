/*
 * Base behaviour for a menu screen that fades its CanvasGroup in and out with SimpleTween and
 * switches whether it takes input. Show turns interaction on at once and selects defaultUIItem.
 * Hide turns interaction off only when the fade ends. Each call first removes the pending
 * alphaTween, so a newer transition replaces an older one. The optional callback runs after the
 * fade, or right away when fade is 0.
 */
using UnityEngine;
using SimpleTween;
using UnityEngine.EventSystems;

[RequireComponent(typeof(CanvasGroup))]
public class MenuScreen : MonoBehaviour
{

    public enum TransitionDirection
    {
        Forward,
        Back
    }

    [Tooltip("this item (if not null) will be set as the focused ui item when this menu screen opens")]
    public GameObject defaultUIItem;

    CanvasGroup canvasGroup;
    public CanvasGroup CanvasGroup { get { return canvasGroup; } }

    Tween alphaTween;


    /// <summary>
    /// Zero offsets make the rect fill its anchors exactly. Subclasses overriding Awake need to
    /// call this base, because Show and Hide read canvasGroup through CanvasGroup.
    /// </summary>
    protected virtual void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // default invisible
        canvasGroup.alpha = 0;

        // don't display along the side
        RectTransform rt = GetComponent<RectTransform>();
        rt.offsetMin = new Vector2(0, 0);
        rt.offsetMax = new Vector2(0, 0);
    }
    
    /// <summary>
    /// show this menu screen
    /// </summary>
    public virtual void Show(float fade, TransitionDirection direction = TransitionDirection.Forward, Callback callback = null)
    {
        gameObject.GetComponent<CanvasGroup>().interactable = true;
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // remove any pending alpha tween
        SimpleTweener.RemoveTween(alphaTween);

        // A fade of exactly 0 skips the tween and runs the callback synchronously, before focus is
        // set below.
        if (fade == 0)
        {
            // set opaque 
            CanvasGroup.alpha = 1;
            if (callback != null)
                callback();
        }
        else
        {
            // create a tween
            alphaTween = SimpleTweener.AddTween(() => { return CanvasGroup.alpha; }, (x) => { CanvasGroup.alpha = x; }, 1, fade)
                .OnCompleted(callback)
                .UseRealTime(true);
        }

        // set UI focus
        EventSystem.current.SetSelectedGameObject(defaultUIItem);
    }

    /// <summary>
    /// hide this menu screen
    /// </summary>
    public virtual void Hide(float fade, TransitionDirection direction = TransitionDirection.Back, Callback callback = null)
    {
        // remove any pending alpha tween
        SimpleTweener.RemoveTween(alphaTween);

        // When fading, the screen still takes clicks until the tween completes, because
        // interactable and blocksRaycasts are cleared only in its completion callback.
        if (fade == 0)
        {
            // set transparent
            CanvasGroup.alpha = 0;
            gameObject.GetComponent<CanvasGroup>().interactable = false;
            gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;

            if (callback != null)
                callback();
        }
        else
        {

            // create a tween
            alphaTween = SimpleTweener.AddTween(() => { return CanvasGroup.alpha; }, (x) => { CanvasGroup.alpha = x; }, 0, fade)
                .UseRealTime(true)
                .OnCompleted(() =>
                {
                    gameObject.GetComponent<CanvasGroup>().interactable = false;
                    gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;

                    if (callback != null)
                        callback();
                });
        }
    }
}
