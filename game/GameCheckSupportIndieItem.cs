/*
 * Marks the support-the-developers store button as owned whenever it is enabled and
 * GameManager.SupportIndieDev equals "yes", which GameBillingManager sets on purchase or restore.
 * DisableButton then shows "Owned", turns off interaction and applies yellow tints, with the
 * foreground white at 153/255 alpha, about 60% opacity; unlike the shield button it sets no
 * achievement.
 */
using UnityEngine;

using UnityEngine.UI;

public class GameCheckSupportIndieItem : MonoBehaviour
{
    public Text costNumText;
    public Text titleDescriptionText;
    public Image Foreground;

	// Use this for initialization
	void OnEnable ()
    {
        CheckItemPurchased();	
	}

    public void CheckItemPurchased()
    {
        if (IsSupportDevItemOwned)
        {
            DisableButton();
        }
    }

    private void DisableButton()
    {
        costNumText.text = "Owned";
        GetComponent<Button>().interactable = false;
        GetComponent<Image>().color = new Color(255f / 255f, 255f / 255f, 0f / 255f, 255f / 255f);
        titleDescriptionText.color = new Color(222f / 255f, 222f / 255f, 0f / 255f, 255f / 255f);
        costNumText.color = new Color(255f / 255f, 255f / 255f, 0f / 255f, 255f / 255f);
        Foreground.color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 153f / 255f);
        
    }

    bool IsSupportDevItemOwned
    {
        get
        {
            if (GameManager.SupportIndieDev == "yes")
                return true;
            else
                return false;
        }
    }
}
