/*
 * Once at start, sets a random local scale and/or a random local position, each only if its flag
 * is set. Both flags default to false, so the component does nothing until one is enabled.
 */
using UnityEngine;

public class BlocksChange : MonoBehaviour
{
    [Tooltip("The minimum scale value to use for this object")]
    public Vector3 minScale = Vector3.one;

    [Tooltip("The maximum scale value to use for this object")]
    public Vector3 maxScale = Vector3.one;

    [Tooltip("The minimum offset value to use for this object")]
    public Vector3 minOffset = Vector3.one;

    [Tooltip("The maximum offset value to use for this object")]
    public Vector3 maxOffset = Vector3.one;

    public bool ChangeScale = false;

    [Space]
    public bool ChangeOffset = false;
    void Start()
    {
        if (ChangeScale)
        {
            Vector3 scale;
            // Each axis draws its own Random.value, so the result is rarely uniform: with min.x 1,
            // max.x 3 and a draw of 0.25, x becomes 1.5.
            scale.x = Mathf.Lerp(minScale.x, maxScale.x, Random.value);
            scale.y = Mathf.Lerp(minScale.y, maxScale.y, Random.value);
            scale.z = Mathf.Lerp(minScale.z, maxScale.z, Random.value);
            transform.localScale = scale;
        }
        if (ChangeOffset)
        {
            Vector3 offset;
            offset.x = Mathf.Lerp(minOffset.x, maxOffset.x, Random.value);
            offset.y = Mathf.Lerp(minOffset.y, maxOffset.y, Random.value);
            offset.z = Mathf.Lerp(minOffset.z, maxOffset.z, Random.value);
            // This replaces the local position outright rather than adding to it.
            transform.localPosition = offset;
        }
    }
}
