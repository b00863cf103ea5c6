using UnityEngine;

/// <summary>
/// The player's car, as far as the menu scripts see it.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public bool isInvincible;

    [Tooltip("Below 1 while the player is slowed down")]
    public float SpeedMultiplier = 1f;
}
