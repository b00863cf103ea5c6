/*
 * Runs a 300-credit gift that comes back every three hours. The cooldown start is saved under
 * "giftTimer" as a binary DateTime string. Whether the gift is waiting is saved as "yes" or "no"
 * through the encrypted SaveLoadGift property. Awake enables the button when the gift is waiting
 * or the cooldown is over; otherwise it starts a once-per-second countdown. ApplyCredits pays the
 * gift and restarts both the cooldown and the countdown.
 */
using DG.Tweening;
using SimpleTween;
using System;
using UnityEngine;
using UnityEngine.UI;

public class GiftCheck : MonoBehaviour
{
	private int countTime;

	private System.Timers.Timer timer;

	public Text HoursMinutesTimer;

	private Button getCreditButton;

	public Text nextInText;

	public Text AddCreditsText;

	private const int GIFT_HOURS = 3;

	/// <summary>
	/// Both accessors build the same key from bundleIdentifier and companyName, so the getter can
	/// read back what the setter wrote. When the entry is absent, the getter passes the plain
	/// default "no" to Decrypt.
	/// </summary>
	private string SaveLoadGift
	{
		get
		{
			return Security.Decrypt(PlayerPrefs.GetString("GetGift", "no"), Application.bundleIdentifier + Application.companyName);
		}
		set
		{
			PlayerPrefs.SetString("GetGift", Security.Encrypt(value, Application.bundleIdentifier + Application.companyName));
		}
	}

	private void Awake()
	{
		getCreditButton = GetComponent<Button>();
		getCreditButton.interactable = false;
		if (AddCreditsText)
		{
			AddCreditsText.text = string.Empty;
		}
		DateTime now = DateTime.Now;
		if (PlayerPrefs.HasKey("giftTimer") && SaveLoadGift == "no")
		{
			long dateData = Convert.ToInt64(PlayerPrefs.GetString("giftTimer"));
			DateTime giftStart = DateTime.FromBinary(dateData);
			if (now >= giftStart.AddHours(GIFT_HOURS))
			{
				ActivateCreditsGift();
				return;
			}
			InitializeTimer();
		}
		else if (SaveLoadGift == "yes")
		{
			ActivateCreditsGift();
		}
		else
		{
			SaveLoadGift = "no";
			getCreditButton.interactable = false;
			PlayerPrefs.SetString("giftTimer", DateTime.Now.ToBinary().ToString());
			nextInText.text = "Next in:";
			InitializeTimer();
		}
	}

	private void InitializeTimer()
	{
		if (PlayerPrefs.HasKey("giftTimer") && SaveLoadGift == "no")
		{
			long dateData = Convert.ToInt64(PlayerPrefs.GetString("giftTimer"));
			// Example: a cooldown that started at 10:00, checked at 11:30, gives 08:30 minus 10:00
			// = -1.5 h. Abs turns that into a countTime of 5400 seconds.
			TimeSpan timeSpan = DateTime.Now.AddHours(-GIFT_HOURS).Subtract(DateTime.FromBinary(dateData));
			countTime = Mathf.Abs((int)timeSpan.TotalSeconds);
			// The first tick runs immediately and decrements, so the display starts one second
			// below the computed value.
			InvokeRepeating("UpdateTextEverySecond", 0f, 1f);
		}
	}

	private void UpdateTextEverySecond()
	{
		countTime--;
		TimeSpan timeSpan = TimeSpan.FromSeconds(countTime);
		if (timeSpan.Hours > 0)
		{
			HoursMinutesTimer.text = string.Format("{0:0}h {1:0}m", timeSpan.Hours, timeSpan.Minutes);
		}
		else if (timeSpan.Minutes > 0)
		{
			HoursMinutesTimer.text = string.Format("{0:0}m {1:0}s", timeSpan.Minutes, timeSpan.Seconds);
		}
		else
		{
			HoursMinutesTimer.text = string.Format("{0:0} seconds", timeSpan.Seconds);
		}
		// When the count reaches zero the gift is activated, and that call also cancels these
		// repeating ticks.
		if (countTime <= 0)
		{
			ActivateCreditsGift();
		}
	}

	private void ActivateCreditsGift()
	{
		SaveLoadGift = "yes";
		getCreditButton.interactable = true;
		nextInText.text = "Tap to get";
		HoursMinutesTimer.text = "300 Credits";
		CancelInvoke("UpdateTextEverySecond");
	}

	public void ApplyCredits()
	{
		getCreditButton.interactable = false;
		SaveLoadGift = "no";
		SoundManager.PlaySfx("ClaimReward");
		ShowPlusSignMessage("+300 c");
		GameManager.TotalCredits += 300;
		// The new time is saved before InitializeTimer runs, so the countdown is rebuilt from a
		// fresh three-hour window.
		PlayerPrefs.SetString("giftTimer", DateTime.Now.ToBinary().ToString());
		nextInText.text = "Next in:";
		InitializeTimer();
	}

	private void ShowPlusSignMessage(string msg)
	{
		if (AddCreditsText != null)
		{
			AddCreditsText.text = "+300 Credits";
			AddCreditsText.GetComponent<CanvasGroup>().alpha = 1f;
			AddCreditsText.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f, 0, 0f).OnComplete(delegate
			{
				SimpleTweener.AddTween(() => AddCreditsText.GetComponent<CanvasGroup>().alpha, delegate(float x)
				{
					AddCreditsText.GetComponent<CanvasGroup>().alpha = x;
				}, 0f, 1.5f);
			});
		}
	}
}
