/*
 * Tips the object over one bottom edge a quarter turn at a time, in the chosen direction. Once the
 * timer passes initialDelay, each physics step turns it a slice until it reaches 90 degrees. It
 * then pauses for cycleTime, resets the timer and waits initialDelay again.
 */
using UnityEngine;

public class RollObjDir : MonoBehaviour {

    public float initialDelay = 1.0f;
    public float cycleTime = 2.0f;
    public MoveTo MoveObjTo;

    public enum MoveTo
    {
        Left,
        Right,
        Up,
        Down
    }

    private float timer;
    private float totalRotation;
    private float cubeSize = 1f;
    public float cubeSpeed = 160f;
    private float startHeight;
    private float spinAmount;
    private float fwdWeight = 0.5f;
    private float upWeight = -0.5f;

    private bool beingHandled;

    void Start () {
        startHeight = transform.position.y;
        cubeSize = transform.localScale.x;
    }

    void FixedUpdate ()
    {
        timer += Time.deltaTime;
        // Until beingHandled is set, every physics step continues the same roll.
        if (timer > initialDelay && beingHandled == false)
        {
            InitRoll();
        }
    }

    void InitRoll()
    {
        // This is the angle per physics step. At 160 and a 0.02 s step, that is 3.2 degrees, so
        // the 29th step is cut short to land on 90.
        spinAmount = Mathf.Min(Time.deltaTime * cubeSpeed, 90 - totalRotation);
        if (MoveObjTo == MoveTo.Left)
        {
            RollLeft();
        }
        if (MoveObjTo == MoveTo.Right)
        {
            RollRight();
        }
        if (MoveObjTo == MoveTo.Down)
        {
            RollDown();
        }
        if (MoveObjTo == MoveTo.Up)
        {
            RollUp();
        }
    }

    void RollLeft()
    {
        // The pivot starts half a cube along the roll direction and half down, in the object's own
        // axes, scaled by cubeSize.
        transform.RotateAround(transform.position + (fwdWeight * -transform.right + upWeight * transform.up) * cubeSize, Vector3.forward, spinAmount);
        DoRoll();
    }

    void RollRight()
    {
        transform.RotateAround(transform.position + (fwdWeight * transform.right + upWeight * transform.up) * cubeSize, -Vector3.forward, spinAmount);
        DoRoll();
    }

    void RollDown()
    {
        transform.RotateAround(transform.position + (fwdWeight * -transform.forward + upWeight * transform.up) * cubeSize, -Vector3.right, spinAmount);
        DoRoll();
    }

    void RollUp()
    {
        transform.RotateAround(transform.position + (fwdWeight * transform.forward + upWeight * transform.up) * cubeSize, Vector3.right, spinAmount);
        DoRoll();
    }

    void DoRoll()
    {
        totalRotation += spinAmount;

        if (totalRotation >= 90)
        {
            // The weights cycle (0.5,-0.5), (0.5,0.5), (-0.5,0.5), (-0.5,-0.5) and back, one pair
            // per quarter turn, because right, up and forward turn with the object.
            totalRotation -= 90;

            // swap up and forward
            float temp = fwdWeight;
            fwdWeight = -upWeight;
            upWeight = temp;

            Vector3 newPos = transform.position;
            // Snapping y back to the starting height after each quarter turn stops vertical drift
            // from building up over many rolls.
            newPos.y = startHeight;
            transform.position = newPos;
            beingHandled = true;
            Invoke("ResetTimer", cycleTime);
        }
    }

    void ResetTimer()
    {
        timer = 0f;
        beingHandled = false;
    }

    void OnDestroy()
    {
        // Drops a pending ResetTimer call.
        CancelInvoke();
    }
}
