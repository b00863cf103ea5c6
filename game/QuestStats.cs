/*
 * Stores quest progress counters in PlayerPrefs so they last between sessions, holding each value
 * encrypted rather than as plain text. Every property follows one pattern: the setter turns the
 * number into text, encrypts it with Security.Encrypt using the app's bundle identifier as the
 * key, and saves it under its own PlayerPrefs key. The getter reads that string back, decrypts it
 * and parses it. Any missing, unreadable or unparsable entry reads as zero. The properties are
 * static, so callers need neither the instance nor Awake to have run.
 */
using UnityEngine;

public class QuestStats : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; none of the static properties below read it.
    /// </summary>
    public static QuestStats instance;

    void Awake()
    {
        instance = this;
        // Keeps this component's object alive across scene loads.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Setting 5 stores the ciphertext of the text "5"; reading decrypts it to "5" and parses it
    /// back to 5.
    /// </summary>
    public static int VideoCounter
    {
        set
        {
            PlayerPrefs.SetString("VideosCounter", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            // The default "0" is not valid Base64 ciphertext, so Decrypt catches the failure and
            // returns "0", making an unset key read as 0.
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("VideosCounter", "0"), Application.bundleIdentifier);
            int result = 0;
            // The return value of TryParse is ignored; on failure it leaves result at 0, so bad
            // data reads as 0 instead of throwing.
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int VideosQuestAchieved
    {
        set
        {
            PlayerPrefs.SetString("VideosQuestAchieved", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("VideosQuestAchieved", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int NearMissCounter
    {
        set
        {
            PlayerPrefs.SetString("NearMissCounter", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("NearMissCounter", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int NearMissQuestAchieved
    {
        set
        {
            PlayerPrefs.SetString("NearMissQuestAchieved", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("NearMissQuestAchieved", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int EventsCounter
    {
        set
        {
            PlayerPrefs.SetString("EventsCounter", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("EventsCounter", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int EventsCounterQuestAchieved
    {
        set
        {
            PlayerPrefs.SetString("EventsCounterQuestAchieved", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("EventsCounterQuestAchieved", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    /// <summary>
    /// The only float value: it is written with the float's default text form and read with
    /// float.TryParse, so 12.5 round-trips as "12.5" when both steps use the same culture.
    /// </summary>
    public static float DistanceCounter
    {
        set
        {
            PlayerPrefs.SetString("DistanceCounter", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            // Like "0", the default "0.0" fails Base64 decoding, so a missing entry decrypts to
            // "0" and parses to 0.
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("DistanceCounter", "0.0"), Application.bundleIdentifier);
            float result = 0;
            float.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int DistanceQuestAchieved
    {
        set
        {
            PlayerPrefs.SetString("DistanceQuestAchieved", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            // The "0.0" default never reaches int.TryParse directly, because Decrypt turns it into
            // "0", which parses to 0.
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("DistanceQuestAchieved", "0.0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    public static int GameCompleteCounter
    {
        set
        {
            PlayerPrefs.SetString("GameCompleteCounter", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("GameCompleteCounter", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }

    /// <summary>
    /// Uses the same encrypted-string pattern as the properties above, under its own PlayerPrefs
    /// key.
    /// </summary>
    public static int GameCompleteCounterAchieved
    {
        set
        {
            PlayerPrefs.SetString("GameCompleteCounterAchieved", Security.Encrypt(value + string.Empty, Application.bundleIdentifier));
        }

        get
        {
            string decryptedText = Security.Decrypt(PlayerPrefs.GetString("GameCompleteCounterAchieved", "0"), Application.bundleIdentifier);
            int result = 0;
            int.TryParse(decryptedText, out result);
            return result;

        }
    }
}
