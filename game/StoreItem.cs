/*
 * Keeps a shop item's purchase count and price in PlayerPrefs as text passed through
 * Security.Encrypt with the bundle identifier, and reads them back through Security.Decrypt.
 * TryPurchase spends GameManager.TotalCredits, raises the count, doubles cost for non-consumables
 * and saves it as Price. OnGameStarted calls the overridable Apply once at least one has been
 * bought.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour
{
    [Tooltip("Is the item consumable. If it is then the count will decrease when used in game")]
    public bool isConsumable;
    public string DescriptionTextPart1;
    public string[] DescriptionTextPart2;

    [Tooltip("Unique id for this item-type, make sure this is unique amonst all shop items")]
    public string itemID = "UniqueID";

    [Tooltip("Price of this item in credits. Change this value. Default is 1000 c")]
    public int cost = 1000;

    [Tooltip("Maximum number of times the player can upgrade this item")]
    public int maxUpgradeCount = 1;

    /// <summary>
    /// Stored under itemID itself; a missing key reads as "0", and text that fails to parse gives
    /// 0.
    /// </summary>
    public int Count
    {
        set
        {
            PlayerPrefs.SetString(itemID, Security.Encrypt("" + value, Application.bundleIdentifier));
        }
        get
        {
            string decryptedCountText = Security.Decrypt(PlayerPrefs.GetString(itemID, "0"), Application.bundleIdentifier);

            int ct = 0;
            int.TryParse(decryptedCountText, out ct);
            return ct;
        }
    }

    public int Price
    {
        set
        {
            PlayerPrefs.SetString(itemID + "_Price", Security.Encrypt("" + value, Application.bundleIdentifier));
        }
        get
        {

            // Without a saved key the inspector cost is returned; with one, text that fails to
            // parse returns 0 because TryParse overwrites p.
            if (PlayerPrefs.HasKey(itemID + "_Price"))
            {
                string decryptedP = Security.Decrypt(PlayerPrefs.GetString(itemID + "_Price", "" + cost), Application.bundleIdentifier);

                int p = cost;
                int.TryParse(decryptedP, out p);
                return p;
            }
            else
            {
                return cost;
            }
        }
    }

    public bool CanAfford()
    {
        return GameManager.TotalCredits >= cost;
    }

    public bool IsOwned { 
        get { return Count > 0; } 
    }

    public bool IsMaxUpgradeFull()
    {
        return Count >= maxUpgradeCount;
    }

    public bool TryPurchase()
    {
        // With maxUpgradeCount 1, the first purchase makes Count 1 and every later call returns
        // false.
        if (CanAfford() && IsMaxUpgradeFull() == false)
        {

            GameManager.TotalCredits -= cost;
            Count++;

            if (!isConsumable)
                cost = cost * 2;

            Price = cost;
            return true;
        }
        else {
            return false;
        }
         
    }

    public virtual void Apply()
    {
    }

    public void OnGameStarted()
    {
        if (Count > 0)
            Apply();
    }
 
}
