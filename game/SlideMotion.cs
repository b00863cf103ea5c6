/*
 * Moves the object between its start local position and start plus offset, shaped by motionCurve.
 * Each copy starts at a random phase.
 */
using UnityEngine;

public class SlideMotion : MonoBehaviour
{
    public Vector3 offset = Vector3.up;
    public float cycleTime = 4.0f;
    public AnimationCurve motionCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));

    private Vector3 startPos;
    private float phase;

    void Awake()
    {
        startPos = transform.localPosition;
        phase = Random.value;
    }

    void FixedUpdate()
    {
        float timeScale = Mathf.Min(1f, GameManager.Player.SpeedMultiplier);
        // The multiplier is capped at 1, so it can only slow the cycle. At 1, with a 0.02 s step
        // and cycleTime 4, phase gains 0.005 per step.
        phase += (Time.deltaTime / cycleTime) * timeScale;
        phase = Mathf.Repeat(phase, 1);
        float t = motionCurve.Evaluate(phase);
        transform.localPosition = Vector3.Lerp(startPos, startPos + offset, t);
    }
}
