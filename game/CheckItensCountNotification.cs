/*
 * Lets the player spend one stored unit of an in-race item from a button, and shows how many
 * remain. The count lives in PlayerPrefs under ItemUniqueID as an encrypted decimal string keyed
 * with the bundle identifier, and the private Count property reads and writes it on every access.
 * OnPressed takes one unit, disables the button and switches on the GameManager effect matching
 * the ID. CheckItensInGame.CheckItens reads the same key and re-enables the button while units
 * remain, while UpdateCount only refreshes the label.
 */
using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Check player store items count in Game Scene
/// </summary>
public class CheckItensCountNotification : MonoBehaviour
{
    public Text NotificationText;

    /// <summary>
    /// The ID is both the PlayerPrefs key and the value matched in OnPressed, so it must equal one
    /// of those case strings exactly for an effect to switch on.
    /// </summary>
    [Tooltip("Must have the same ID as the corresponding item in StoreItem.cs")]
    public string ItemUniqueID;

    private Button mButton;

    void Awake()
    {
        // GetComponentInParent also checks this object itself, so the script can sit on the button
        // or on any child of it.
        mButton = transform.GetComponentInParent<Button>();
    }

    private int Count
    {
        get
        {
            // A missing key yields "0" before decryption; whatever Decrypt returns, text that does
            // not parse leaves result at 0, so an absent or unreadable entry counts as zero items.
            var decryptedText = Security.Decrypt(PlayerPrefs.GetString(ItemUniqueID, "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;
        }
        set
        {
            PlayerPrefs.SetString(ItemUniqueID, Security.Encrypt("" + value, Application.bundleIdentifier));
        }
    }

    /// <summary>
    /// Update text in button
    /// </summary>
    public void UpdateCount()
    {
        NotificationText.text = "" + Count;
    }

    /// <summary>
    /// Raises the pressed event.
    /// </summary>
    public virtual void OnPressed()
    {
        if (Count > 0)
        {
            //Play sound
            SoundManager.PlaySfx("BuyItem");

            // One press uses one unit and turns the button off; e.g. a count of 3 is saved as 2,
            // the label shows 2, and the button stays off until CheckItens turns it back on.
            mButton.interactable = false;
            Count--;
            UpdateCount();

            //check which item was used and enabled in game
            switch (ItemUniqueID)
            {
                case "NearMissComboItem":
                    GameManager.ItemNearMissComboAddTime = 1;
                    GameManager.ShowBottomInfo("Near Miss +1 second active for this race", Color.yellow);
                    break;
                case "HeadStartIem":
                    GameManager.isItemHeadStartEnabled = true;
                    GameManager.ShowBottomInfo("Head Start 5000m + Immunity Active", Color.yellow);
                    break;
                case "MagnetItem":
                    GameManager.isItemMagnetEnabled = true;
                    GameManager.ShowBottomInfo("Credits Magnet active for this race", Color.yellow);
                    break;
                case "NearMissRadiusItem":
                    GameManager.ItemNearMissRadiusAdd = 0.5f; 
                    GameManager.ShowBottomInfo("Near Miss Radius increased by 25%", Color.yellow);
                    break;
                case "SteeringSpeedItem":
                    GameManager.ItemSteeringSpeedAdd = 10f; 
                    GameManager.ShowBottomInfo("Steering Speed increased by 25%", Color.yellow);
                    break;
            }
        }
    }
}
