using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Check player store items count in Game Scene
/// </summary>
public class CheckItensInGame : MonoBehaviour
{
    public Text[] NotificationText;

    [Tooltip("Must have the same ID as the corresponding item in StoreItem.cs")]
    public string[] ItemUniqueID;

    public Button[] mButton;

    void Start()
    {
        if (NotificationText.Length != ItemUniqueID.Length)
        {
            Debug.LogWarning("Class CheckItensInGame.cs attached to StoreItensIngameMenu canvas needs objects assigned!");
        }

        if (mButton.Length != ItemUniqueID.Length)
        {
            Debug.LogWarning("Class CheckItensInGame.cs attached to StoreItensIngameMenu canvas needs objects assigned!");
        }
    }

    /// <summary>
    /// Update all items in In Game Items Canvas, update and check each item count
    /// </summary>
    public void CheckItens()
    {
        for (int i = 0; i < ItemUniqueID.Length; i++)
        {
            int count = Count(ItemUniqueID[i]);
            NotificationText[i].text = "" + count;

            if (count > 0)
            {
                mButton[i].interactable = true;
            }
        }
    }

    /// <summary>
    /// Get item count stored in PlayerPrefs
    /// </summary>
    private int Count(string mItem)
    {
        var decryptedText = Security.Decrypt(PlayerPrefs.GetString(mItem, "0"), Application.bundleIdentifier);
        int result = 0;
        int.TryParse(decryptedText, out result);
        return result;
    }

}
