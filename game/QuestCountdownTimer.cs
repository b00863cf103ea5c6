/*
 * Counts down to the next daily quest reset and shows the time left. InitializeTimer reads the
 * saved reset time, stored as a DateTime.ToBinary string under "sysString", and starts a
 * once-per-second update on the instance set in Awake. When the count reaches zero, a new time is
 * saved and CheckQuestsCount resets and rechecks the daily quests.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quest countdown timer.
/// </summary>
public class QuestCountdownTimer : MonoBehaviour
{
    public Text HoursMinutesTimer;
    public Text MinutesSecondsTimer;

    int countTime;

    private System.Timers.Timer timer;

    public CheckQuestCount CheckQuestsCount;

    public static QuestCountdownTimer instance;

    public Text HoursMinutes;
    public Text MinutesSeconds;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Initialize timer.
    /// </summary>
    public static void InitializeTimer()
    {
        if (instance && PlayerPrefs.HasKey("sysString"))
        {
            long lastRerollData = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
            System.TimeSpan ts = System.DateTime.Now.AddHours(-4).Subtract(System.DateTime.FromBinary(lastRerollData));
            // Seconds left until four hours after the saved time; e.g. a time saved one hour ago
            // gives ts of minus three hours and countTime 10800.
            instance.countTime = -(int)ts.TotalSeconds;

            instance.InvokeRepeating("UpdateTextEverySecond", 0, 1);
        }
    }

    void UpdateTextEverySecond()
    {
        countTime--;

        System.TimeSpan t = System.TimeSpan.FromSeconds(countTime);

        // e.g. 3725 seconds shows 1 and 02 with H and Min, while 125 seconds shows 2 and 05 with M
        // and Sec.
        if (t.Hours > 0)
        {
            HoursMinutesTimer.text = string.Format("{0:0}", t.Hours);
            MinutesSecondsTimer.text = string.Format("{0:00}", t.Minutes);
            HoursMinutes.text = "H";
            MinutesSeconds.text = "Min";
        }
        else
        {
            HoursMinutesTimer.text = string.Format("{0:0}", t.Minutes);
            MinutesSecondsTimer.text = string.Format("{0:00}", t.Seconds);
            HoursMinutes.text = "M";
            MinutesSeconds.text = "Sec";
        }

        if (countTime <= 0)
        {
            ResetAfterTimer();
        }
    }

    void ResetAfterTimer()
    {
        PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());

        // Setup timer

        long lastRerollData = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
        System.TimeSpan ts = System.DateTime.Now.AddHours(-4).Subtract(System.DateTime.FromBinary(lastRerollData));
        // The time was saved just now, so ts is about minus four hours and countTime restarts near
        // 14400; the repeating update keeps running.
        countTime = Mathf.Abs((int)ts.TotalSeconds);

        CheckQuestsCount.ResetDailyQuests();
        CheckQuestsCount.CheckQuests();
    }

}
