/*
 * Tweens the CanvasGroup alpha toward 0 over mTimer seconds on Awake; OnFadeOut tweens it back
 * toward 1 over the same time.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

    public float mTimer = 1f;

    void Awake()
    {
        SimpleTween.SimpleTweener.AddTween(() => { return transform.GetComponent<CanvasGroup>().alpha; }, (x) => { transform.GetComponent<CanvasGroup>().alpha = x; }, 0, mTimer);
    }	

    public void OnFadeOut()
    {
        SimpleTween.SimpleTweener.AddTween(() => { return transform.GetComponent<CanvasGroup>().alpha; }, (x) => { transform.GetComponent<CanvasGroup>().alpha = x; }, 1, mTimer);
    }
}
