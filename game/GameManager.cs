using UnityEngine;

/// <summary>
/// The scene object that holds the player, the menu system and the two info popups. The player's
/// credits, start shields and support flag are saved encrypted, as QuestStats saves its values, and
/// the items chosen for the next race are kept here.
/// </summary>
public class GameManager : MonoBehaviour
{
    public PlayerControl player;

    public MenuSystem menuSystem;

    public InfoPopup bottomInfoPopup;

    public MiddleScreenInfoPopup middleScreenInfoPopup;

    static GameManager instance;

    public static PlayerControl Player;

    public static MenuSystem MenuSystem;

    public static float ItemNearMissComboAddTime;

    public static float ItemNearMissRadiusAdd;

    public static float ItemSteeringSpeedAdd;

    public static bool isItemHeadStartEnabled;

    public static bool isItemMagnetEnabled;

    void Awake()
    {
        instance = this;
        Player = player;
        MenuSystem = menuSystem;
    }

    void Start()
    {
        GameBillingManager.init();
    }

    public static int TotalCredits
    {
        set { Save("TotalCredits", value + string.Empty); }
        get { return LoadInt("TotalCredits"); }
    }

    public static int StartShields
    {
        set { Save("StartShields", value + string.Empty); }
        get { return LoadInt("StartShields"); }
    }

    public static string SupportIndieDev
    {
        set { Save("SupportIndieDev", value); }
        get { return Load("SupportIndieDev"); }
    }

    internal static void Save(string key, string value)
    {
        PlayerPrefs.SetString(key, Security.Encrypt(value, Application.bundleIdentifier));
    }

    internal static string Load(string key)
    {
        return Security.Decrypt(PlayerPrefs.GetString(key, "0"), Application.bundleIdentifier);
    }

    static int LoadInt(string key)
    {
        int result = 0;
        int.TryParse(Load(key), out result);
        return result;
    }

    /// <summary>
    /// Shows the message on the bottom popup: it fades in over 0.5 s and holds for 2 s.
    /// </summary>
    public static void ShowBottomInfo(string msg, Color color)
    {
        instance.bottomInfoPopup.ShowMessage(msg, 2f, 0.5f, color);
    }

    public static void ShowPlusSignScoreText(string points, Color color)
    {
        instance.middleScreenInfoPopup.ShowMessage("+" + points, 2f, 0.5f, color);
    }
}
