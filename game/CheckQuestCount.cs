/*
 * Runs five daily quest slots, each with its own button, label and star and three parallel arrays
 * of targets, descriptions and credit rewards. A per-slot index stored in PlayerPrefs under
 * "rndNumber01" to "rndNumber05" picks the active row of those arrays. Awake reads a stored reroll
 * time and, once four hours have passed, rerolls only the slots whose CanReset flag is 1;
 * otherwise it just redraws the labels. CheckQuests compares the QuestStats counters with the
 * active targets, sets each slot to Not Yet, Claim or Claimed, writes its CanReset flag and
 * updates a badge count. ClaimReward pays the active reward for one slot and then runs CheckQuests
 * again.
 */
using DG.Tweening;
using SimpleTween;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CheckQuestCount : MonoBehaviour
{
	/// <summary>
	/// Slot 1 fields. QuestValue01, QuestDescription01 and QuestCredits01 are read with the same
	/// stored index, which is drawn from QuestValue01.Length, so all three arrays need at least
	/// that many entries.
	/// </summary>
	[Space]
	public Button ClaimButton01;

	public Text ClaimButtonText01;

	public GameObject StarImage01;

	public Text QuestItems01;

	public int[] QuestValue01;

	public string[] QuestDescription01;

	public int[] QuestCredits01;

	/// <summary>
	/// Slots 2 to 5 repeat the slot 1 layout, each with its own rndNumber key, PlayerPrefs flags
	/// and QuestStats counter.
	/// </summary>
	[Space]
	public Button ClaimButton02;

	public Text ClaimButtonText02;

	public GameObject StarImage02;

	public Text QuestItems02;

	public int[] QuestValue02;

	public string[] QuestDescription02;

	public int[] QuestCredits02;

	[Space]
	public Button ClaimButton03;

	public Text ClaimButtonText03;

	public GameObject StarImage03;

	public Text QuestItems03;

	public int[] QuestValue03;

	public string[] QuestDescription03;

	public int[] QuestCredits03;

	[Space]
	public Button ClaimButton04;

	public Text ClaimButtonText04;

	public GameObject StarImage04;

	public Text QuestItems04;

	public int[] QuestValue04;

	public string[] QuestDescription04;

	public int[] QuestCredits04;

	[Space]
	public Button ClaimButton05;

	public Text ClaimButtonText05;

	public GameObject StarImage05;

	public Text QuestItems05;

	public int[] QuestValue05;

	public string[] QuestDescription05;

	public int[] QuestCredits05;

	/// <summary>
	/// Badge used on every screen except the store. CheckQuests chooses between this badge and
	/// NotificationInStore by the current screen's name.
	/// </summary>
	[Space]
	public Image Notification;

	public Text NotificationText;

	/// <summary>
	/// Holds the latest scale tween from ShowPlusSignMessage so that a later claim can remove it
	/// before starting a new one.
	/// </summary>
	private Tween plusTween;

	public Text AddCreditsText;

	/// <summary>
	/// Written with GameManager.TotalCredits only when the plus-sign animation completes, not at
	/// the moment credits are added.
	/// </summary>
	public Text availableFunds;

	public Image NotificationInStore;

	public Text NotificationTextInStore;

	/// <summary>
	/// Hides all five stars first. CheckQuests, run later from Start, turns on the stars of claimed
	/// slots.
	/// </summary>
	private void Awake()
	{
		StarImage01.SetActive(false);
		StarImage02.SetActive(false);
		StarImage03.SetActive(false);
		StarImage04.SetActive(false);
		StarImage05.SetActive(false);
		// The last reroll time is stored as the string form of DateTime.ToBinary(). On the first
		// run no time is stored, so the quests are rolled and now is saved, which keeps the
		// four-hour test below false for this run.
		DateTime now = DateTime.Now;
		long lastRerollData;
		if (PlayerPrefs.HasKey("sysString"))
		{
			lastRerollData = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
		}
		else
		{
			// On a first run every CanReset flag reads its default of 0, so nothing is cleared
			// here. The ApplyQuestText call inside ResetDailyQuests draws and saves the first
			// indices.
			ResetDailyQuests();
			PlayerPrefs.SetString("sysString", now.ToBinary().ToString());
			lastRerollData = now.ToBinary();
		}
		DateTime lastReroll = DateTime.FromBinary(lastRerollData);
		// Example: a last reroll at 09:00 gives a threshold of 13:00. A launch at 12:59 only
		// redraws the labels; a launch at 13:00 or later moves the stored time to now and rerolls
		// the resettable slots.
		if (now >= lastReroll.AddHours(4.0))
		{
			PlayerPrefs.SetString("sysString", now.ToBinary().ToString());
			// Refreshes each slot's "CanReset" flag first, so a quest finished since the last
			// check is kept for its claim.
			CheckQuests();
			ResetDailyQuests();
		}
		else
		{
			ApplyQuestText();
		}
		QuestCountdownTimer.InitializeTimer();
	}

	/// <summary>
	/// Writes each slot's label from its stored index. When a key is missing it draws Range(0,
	/// Length), whose upper bound is excluded for ints, and saves the result so later calls reuse
	/// the same quest. Example: a description "Drift" with a reward of 50 shows "Drift" above
	/// "Reward 50C".
	/// </summary>
	private void ApplyQuestText()
	{
		int index;
		if (PlayerPrefs.HasKey("rndNumber01"))
		{
			index = PlayerPrefs.GetInt("rndNumber01");
		}
		else
		{
			index = UnityEngine.Random.Range(0, QuestValue01.Length);
		}
		PlayerPrefs.SetInt("rndNumber01", index);
		QuestItems01.text = QuestDescription01[index] + Environment.NewLine + "Reward " + QuestCredits01[index] + "C";
		if (PlayerPrefs.HasKey("rndNumber02"))
		{
			index = PlayerPrefs.GetInt("rndNumber02");
		}
		else
		{
			index = UnityEngine.Random.Range(0, QuestValue02.Length);
		}
		PlayerPrefs.SetInt("rndNumber02", index);
		QuestItems02.text = QuestDescription02[index] + Environment.NewLine + "Reward " + QuestCredits02[index] + "C";
		if (PlayerPrefs.HasKey("rndNumber03"))
		{
			index = PlayerPrefs.GetInt("rndNumber03");
		}
		else
		{
			index = UnityEngine.Random.Range(0, QuestValue03.Length);
		}
		PlayerPrefs.SetInt("rndNumber03", index);
		QuestItems03.text = QuestDescription03[index] + Environment.NewLine + "Reward " + QuestCredits03[index] + "C";
		if (PlayerPrefs.HasKey("rndNumber04"))
		{
			index = PlayerPrefs.GetInt("rndNumber04");
		}
		else
		{
			index = UnityEngine.Random.Range(0, QuestValue04.Length);
		}
		PlayerPrefs.SetInt("rndNumber04", index);
		QuestItems04.text = QuestDescription04[index] + Environment.NewLine + "Reward " + QuestCredits04[index] + "C";
		if (PlayerPrefs.HasKey("rndNumber05"))
		{
			index = PlayerPrefs.GetInt("rndNumber05");
		}
		else
		{
			index = UnityEngine.Random.Range(0, QuestValue05.Length);
		}
		PlayerPrefs.SetInt("rndNumber05", index);
		QuestItems05.text = QuestDescription05[index] + Environment.NewLine + "Reward " + QuestCredits05[index] + "C";
	}

	/// <summary>
	/// Start runs after Awake, so the indices saved in Awake are already in place when CheckQuests
	/// uses them.
	/// </summary>
	private void Start()
	{
		CheckQuests();
	}

	/// <summary>
	/// Evaluates all five slots in the same pattern, then the badge. For each slot, claimed comes
	/// from its PlayerPrefs Claimed flag. Achieved is true once the QuestStats Achieved field is 1,
	/// or when the counter reaches the active target. Claimed takes priority over achieved.
	/// </summary>
	public void CheckQuests()
	{
		// Counts slots that are achieved but not yet claimed. It also adds one for a ready
		// interstitial ad on screens other than the store.
		int badgeCount = 0;
		bool achieved = false;
		bool claimed = false;
		if (PlayerPrefs.GetInt("NearMissCounterClaimed", 0) == 1)
		{
			claimed = true;
		}
		// Example: with a target of 10 and NearMissCounter at 10, achieved is set and
		// NearMissQuestAchieved latches to 1. The slot then stays achieved even after the counter
		// drops, for instance when ClaimReward sets it to 0.
		if (QuestStats.NearMissQuestAchieved == 1)
		{
			achieved = true;
		}
		else if (QuestStats.NearMissCounter >= QuestValue01[PlayerPrefs.GetInt("rndNumber01")])
		{
			achieved = true;
			QuestStats.NearMissQuestAchieved = 1;
		}
		// ResetDailyQuests reads the CanReset flag written in these branches. Claimed and
		// unfinished slots get 1; a finished but unclaimed slot gets 0, so a reroll keeps it.
		if (claimed)
		{
			// Here claimed is true, so !claimed is false and the button is disabled.
			ClaimButton01.interactable = !claimed;
			ClaimButtonText01.text = "Claimed";
			ClaimButtonText01.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage01.SetActive(true);
			PlayerPrefs.SetInt("NearMissCanReset", 1);
		}
		else if (achieved)
		{
			// Only this branch adds to the badge, so a claimed slot never counts.
			badgeCount++;
			ClaimButton01.interactable = achieved;
			ClaimButtonText01.text = "Claim";
			ClaimButtonText01.color = new Color(0.72f, 0.92f, 0.51f);
			PlayerPrefs.SetInt("NearMissCanReset", 0);
		}
		else
		{
			ClaimButton01.interactable = false;
			ClaimButtonText01.text = "Not Yet";
			ClaimButtonText01.color = new Color(0.77f, 0.85f, 0.9f);
			StarImage01.SetActive(false);
			PlayerPrefs.SetInt("NearMissCanReset", 1);
		}
		// Both flags are cleared before each slot so that the next slot does not inherit the
		// previous slot's result.
		achieved = false;
		claimed = false;
		if (PlayerPrefs.GetInt("EventsCounterClaimed", 0) == 1)
		{
			claimed = true;
		}
		if (QuestStats.EventsCounterQuestAchieved == 1)
		{
			achieved = true;
		}
		else if (QuestStats.EventsCounter >= QuestValue02[PlayerPrefs.GetInt("rndNumber02")])
		{
			achieved = true;
			QuestStats.EventsCounterQuestAchieved = 1;
		}
		if (claimed)
		{
			ClaimButton02.interactable = !claimed;
			ClaimButtonText02.text = "Claimed";
			ClaimButtonText02.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage02.SetActive(true);
			PlayerPrefs.SetInt("EventsCanReset", 1);
		}
		else if (achieved)
		{
			badgeCount++;
			ClaimButton02.interactable = achieved;
			ClaimButtonText02.text = "Claim";
			ClaimButtonText02.color = new Color(0.72f, 0.92f, 0.51f);
			PlayerPrefs.SetInt("EventsCanReset", 0);
		}
		else
		{
			ClaimButton02.interactable = false;
			ClaimButtonText02.text = "Not Yet";
			ClaimButtonText02.color = new Color(0.77f, 0.85f, 0.9f);
			StarImage02.SetActive(false);
			PlayerPrefs.SetInt("EventsCanReset", 1);
		}
		achieved = false;
		claimed = false;
		if (PlayerPrefs.GetInt("DistanceCounterClaimed", 0) == 1)
		{
			claimed = true;
		}
		// Slot 3 compares the float DistanceCounter with an int target. ResetDailyQuests and
		// ClaimReward set this counter to 0f.
		if (QuestStats.DistanceQuestAchieved == 1)
		{
			achieved = true;
		}
		else if (QuestStats.DistanceCounter >= QuestValue03[PlayerPrefs.GetInt("rndNumber03")])
		{
			achieved = true;
			QuestStats.DistanceQuestAchieved = 1;
		}
		if (claimed)
		{
			ClaimButton03.interactable = !claimed;
			ClaimButtonText03.text = "Claimed";
			ClaimButtonText03.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage03.SetActive(true);
			PlayerPrefs.SetInt("DistanceCounterCanReset", 1);
		}
		else if (achieved)
		{
			badgeCount++;
			ClaimButton03.interactable = achieved;
			ClaimButtonText03.text = "Claim";
			ClaimButtonText03.color = new Color(0.72f, 0.92f, 0.51f);
			PlayerPrefs.SetInt("DistanceCounterCanReset", 0);
		}
		else
		{
			ClaimButton03.interactable = false;
			ClaimButtonText03.text = "Not Yet";
			ClaimButtonText03.color = new Color(0.77f, 0.85f, 0.9f);
			StarImage03.SetActive(false);
			PlayerPrefs.SetInt("DistanceCounterCanReset", 1);
		}
		achieved = false;
		claimed = false;
		if (PlayerPrefs.GetInt("VideosCounterClaimed", 0) == 1)
		{
			claimed = true;
		}
		if (QuestStats.VideosQuestAchieved == 1)
		{
			achieved = true;
		}
		else if (QuestStats.VideoCounter >= QuestValue04[PlayerPrefs.GetInt("rndNumber04")])
		{
			achieved = true;
			QuestStats.VideosQuestAchieved = 1;
		}
		if (claimed)
		{
			ClaimButton04.interactable = !claimed;
			ClaimButtonText04.text = "Claimed";
			ClaimButtonText04.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage04.SetActive(true);
			PlayerPrefs.SetInt("VideosCounterCanReset", 1);
		}
		else if (achieved)
		{
			badgeCount++;
			ClaimButton04.interactable = achieved;
			ClaimButtonText04.text = "Claim";
			ClaimButtonText04.color = new Color(0.72f, 0.92f, 0.51f);
			PlayerPrefs.SetInt("VideosCounterCanReset", 0);
		}
		else
		{
			ClaimButton04.interactable = false;
			ClaimButtonText04.text = "Not Yet";
			ClaimButtonText04.color = new Color(0.77f, 0.85f, 0.9f);
			StarImage04.SetActive(false);
			PlayerPrefs.SetInt("VideosCounterCanReset", 1);
		}
		achieved = false;
		claimed = false;
		if (PlayerPrefs.GetInt("GameCompleteCounterClaimed", 0) == 1)
		{
			claimed = true;
		}
		if (QuestStats.GameCompleteCounterAchieved == 1)
		{
			achieved = true;
		}
		else if (QuestStats.GameCompleteCounter >= QuestValue05[PlayerPrefs.GetInt("rndNumber05")])
		{
			achieved = true;
			QuestStats.GameCompleteCounterAchieved = 1;
		}
		if (claimed)
		{
			ClaimButton05.interactable = !claimed;
			ClaimButtonText05.text = "Claimed";
			ClaimButtonText05.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage05.SetActive(true);
			PlayerPrefs.SetInt("GameCompleteCounterCanReset", 1);
		}
		else if (achieved)
		{
			badgeCount++;
			ClaimButton05.interactable = achieved;
			ClaimButtonText05.text = "Claim";
			ClaimButtonText05.color = new Color(0.72f, 0.92f, 0.51f);
			PlayerPrefs.SetInt("GameCompleteCounterCanReset", 0);
		}
		else
		{
			ClaimButton05.interactable = false;
			ClaimButtonText05.text = "Not Yet";
			ClaimButtonText05.color = new Color(0.77f, 0.85f, 0.9f);
			StarImage05.SetActive(false);
			PlayerPrefs.SetInt("GameCompleteCounterCanReset", 1);
		}
		// With no current screen, neither badge is touched, but the per-slot updates above have
		// already been applied.
		if (GameManager.MenuSystem.CurrentScreen == null)
		{
			return;
		}
		// A ready interstitial adds one to the badge only outside the store and only when
		// enableAdsinStore is set.
		if (GoogleAdmobBanner.instance.IsInterReady() && GameManager.MenuSystem.CurrentScreen.name != "StoreMenu" && GoogleAdmobBanner.instance.enableAdsinStore)
		{
			badgeCount++;
		}
		// On the store screen only the store badge changes; on every other screen only the main
		// badge changes. Example: two finished, unclaimed quests plus a ready ad on the main menu
		// show "3".
		if (GameManager.MenuSystem.CurrentScreen.name == "StoreMenu")
		{
			if (badgeCount >= 1)
			{
				NotificationInStore.enabled = true;
				NotificationTextInStore.text = string.Empty + badgeCount;
			}
			else
			{
				NotificationInStore.enabled = false;
				NotificationTextInStore.text = string.Empty;
			}
		}
		else if (badgeCount >= 1)
		{
			Notification.enabled = true;
			NotificationText.text = string.Empty + badgeCount;
		}
		else
		{
			Notification.enabled = false;
			NotificationText.text = string.Empty;
		}
	}

	/// <summary>
	/// Rerolls only slots whose CanReset flag is 1. For each such slot it clears the Claimed flag,
	/// the QuestStats counter and its Achieved latch, and draws a new index. Slots with flag 0, or
	/// with no flag written yet, keep all their state. It ends with ApplyQuestText so the labels
	/// match the indices.
	/// </summary>
	public void ResetDailyQuests()
	{
		if (PlayerPrefs.GetInt("NearMissCanReset", 0) == 1)
		{
			PlayerPrefs.SetInt("NearMissCounterClaimed", 0);
			QuestStats.NearMissCounter = 0;
			QuestStats.NearMissQuestAchieved = 0;
			// The new index can equal the old one, because Range may return any value from 0 to
			// Length - 1.
			PlayerPrefs.SetInt("rndNumber01", UnityEngine.Random.Range(0, QuestValue01.Length));
		}
		if (PlayerPrefs.GetInt("EventsCanReset", 0) == 1)
		{
			PlayerPrefs.SetInt("EventsCounterClaimed", 0);
			QuestStats.EventsCounter = 0;
			QuestStats.EventsCounterQuestAchieved = 0;
			PlayerPrefs.SetInt("rndNumber02", UnityEngine.Random.Range(0, QuestValue02.Length));
		}
		if (PlayerPrefs.GetInt("DistanceCounterCanReset", 0) == 1)
		{
			PlayerPrefs.SetInt("DistanceCounterClaimed", 0);
			QuestStats.DistanceCounter = 0f;
			QuestStats.DistanceQuestAchieved = 0;
			PlayerPrefs.SetInt("rndNumber03", UnityEngine.Random.Range(0, QuestValue03.Length));
		}
		if (PlayerPrefs.GetInt("VideosCounterCanReset", 0) == 1)
		{
			PlayerPrefs.SetInt("VideosCounterClaimed", 0);
			QuestStats.VideoCounter = 0;
			QuestStats.VideosQuestAchieved = 0;
			PlayerPrefs.SetInt("rndNumber04", UnityEngine.Random.Range(0, QuestValue04.Length));
		}
		if (PlayerPrefs.GetInt("GameCompleteCounterCanReset", 0) == 1)
		{
			PlayerPrefs.SetInt("GameCompleteCounterClaimed", 0);
			QuestStats.GameCompleteCounter = 0;
			QuestStats.GameCompleteCounterAchieved = 0;
			PlayerPrefs.SetInt("rndNumber05", UnityEngine.Random.Range(0, QuestValue05.Length));
		}
		ApplyQuestText();
	}

	/// <summary>
	/// Acts on the slot whose label matches ButtonClicked exactly. A string that matches none of
	/// the five labels changes nothing except re-running CheckQuests. For a matched slot it sets
	/// the Claimed flag, zeroes the counter, shows the claimed look with punch animations and adds
	/// the active reward to GameManager.TotalCredits.
	/// </summary>
	public void ClaimReward(string ButtonClicked)
	{
		if (ButtonClicked == "Button NearMiss")
		{
			PlayerPrefs.SetInt("NearMissCounterClaimed", 1);
			// Only the counter is zeroed; the Achieved latch stays set. The Claimed flag saved
			// above makes CheckQuests show the slot as Claimed.
			QuestStats.NearMissCounter = 0;
			ClaimButton01.interactable = false;
			ClaimButtonText01.text = "Claimed";
			ClaimButtonText01.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage01.SetActive(true);
			StarImage01.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f, 0, 0f);
			StarImage01.transform.DOPunchPosition(new Vector3(0f, 50f, 0f), 1f, 5, 0.5f, false);
			ClaimButtonText01.transform.DOPunchPosition(new Vector3(0f, -5f, 0f), 1f, 5, 0.5f, false);
			// The message shows the same credit amount that the next line adds. availableFunds is
			// refreshed only when that animation ends.
			ShowPlusSignMessage("+" + QuestCredits01[PlayerPrefs.GetInt("rndNumber01")]);
			GameManager.TotalCredits += QuestCredits01[PlayerPrefs.GetInt("rndNumber01")];
			SoundManager.PlaySfx("ClaimReward");
		}
		if (ButtonClicked == "Button Survive")
		{
			PlayerPrefs.SetInt("EventsCounterClaimed", 1);
			QuestStats.EventsCounter = 0;
			ClaimButton02.interactable = false;
			ClaimButtonText02.text = "Claimed";
			ClaimButtonText02.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage02.SetActive(true);
			StarImage02.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f, 0, 0f);
			StarImage02.transform.DOPunchPosition(new Vector3(0f, 50f, 0f), 1f, 5, 0.5f, false);
			ClaimButtonText02.transform.DOPunchPosition(new Vector3(0f, -5f, 0f), 1f, 5, 0.5f, false);
			ShowPlusSignMessage("+" + QuestCredits02[PlayerPrefs.GetInt("rndNumber02")]);
			GameManager.TotalCredits += QuestCredits02[PlayerPrefs.GetInt("rndNumber02")];
			SoundManager.PlaySfx("ClaimReward");
		}
		if (ButtonClicked == "Button Distance")
		{
			PlayerPrefs.SetInt("DistanceCounterClaimed", 1);
			QuestStats.DistanceCounter = 0f;
			ClaimButton03.interactable = false;
			ClaimButtonText03.text = "Claimed";
			ClaimButtonText03.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage03.SetActive(true);
			StarImage03.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f, 0, 0f);
			StarImage03.transform.DOPunchPosition(new Vector3(0f, 50f, 0f), 1f, 5, 0.5f, false);
			ClaimButtonText03.transform.DOPunchPosition(new Vector3(0f, -5f, 0f), 1f, 5, 0.5f, false);
			ShowPlusSignMessage("+" + QuestCredits03[PlayerPrefs.GetInt("rndNumber03")]);
			GameManager.TotalCredits += QuestCredits03[PlayerPrefs.GetInt("rndNumber03")];
			SoundManager.PlaySfx("ClaimReward");
		}
		if (ButtonClicked == "Button Videos")
		{
			PlayerPrefs.SetInt("VideosCounterClaimed", 1);
			QuestStats.VideoCounter = 0;
			ClaimButton04.interactable = false;
			ClaimButtonText04.text = "Claimed";
			ClaimButtonText04.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage04.SetActive(true);
			StarImage04.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f, 0, 0f);
			StarImage04.transform.DOPunchPosition(new Vector3(0f, 50f, 0f), 1f, 5, 0.5f, false);
			ClaimButtonText04.transform.DOPunchPosition(new Vector3(0f, -5f, 0f), 1f, 5, 0.5f, false);
			ShowPlusSignMessage("+" + QuestCredits04[PlayerPrefs.GetInt("rndNumber04")]);
			GameManager.TotalCredits += QuestCredits04[PlayerPrefs.GetInt("rndNumber04")];
			SoundManager.PlaySfx("ClaimReward");
		}
		if (ButtonClicked == "Button GameComplete")
		{
			PlayerPrefs.SetInt("GameCompleteCounterClaimed", 1);
			QuestStats.GameCompleteCounter = 0;
			ClaimButton05.interactable = false;
			ClaimButtonText05.text = "Claimed";
			ClaimButtonText05.color = new Color(0.72f, 0.92f, 0.51f);
			StarImage05.SetActive(true);
			StarImage05.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f, 0, 0f);
			StarImage05.transform.DOPunchPosition(new Vector3(0f, 50f, 0f), 1f, 5, 0.5f, false);
			ClaimButtonText05.transform.DOPunchPosition(new Vector3(0f, -5f, 0f), 1f, 5, 0.5f, false);
			ShowPlusSignMessage("+" + QuestCredits05[PlayerPrefs.GetInt("rndNumber05")]);
			GameManager.TotalCredits += QuestCredits05[PlayerPrefs.GetInt("rndNumber05")];
			SoundManager.PlaySfx("ClaimReward");
		}
		// Re-running CheckQuests writes CanReset 1 for the claimed slot and removes that slot from
		// the badge count.
		CheckQuests();
	}

	/// <summary>
	/// Shows the reward label 50 units below its resting height and moves it back up over 0.5 s
	/// with DOTween. At the same time SimpleTweener tweens its scale toward 3.5 times its size with
	/// EaseKick easing. When that tween completes, it clears the text, refreshes availableFunds and
	/// snaps the label back to restingY. It does nothing when AddCreditsText is unset.
	/// </summary>
	private void ShowPlusSignMessage(string msg)
	{
		if (AddCreditsText != null)
		{
			// Removes any scale tween still running so two kicks don't pile up, and completes the
			// move, so the label is back at its resting height before that is read.
			if (plusTween != null)
			{
				SimpleTweener.RemoveTween(plusTween);
				AddCreditsText.transform.DOKill(true);
			}
			// The scale is set back to one before the target is computed below, so the target is
			// 3.5 on every call and repeated claims do not make it grow.
			AddCreditsText.transform.localScale = Vector3.one;
			AddCreditsText.text = msg;
			// The completion callback captures restingY. Example: with a resting y of 20, the
			// label starts at -30 and moves back to 20.
			float restingY = AddCreditsText.transform.localPosition.y;
			AddCreditsText.transform.localPosition = new Vector3(AddCreditsText.transform.localPosition.x, restingY - 50f, AddCreditsText.transform.localPosition.z);
			AddCreditsText.transform.DOLocalMoveY(AddCreditsText.transform.localPosition.y + 50f, 0.5f, false);
			plusTween = SimpleTweener.AddTween(() => AddCreditsText.transform.localScale, delegate(Vector3 x)
			{
				AddCreditsText.transform.localScale = x;
			}, 3.5f * AddCreditsText.transform.localScale, 0.5f).Ease(Easing.EaseKick).OnCompleted(delegate
			{
				AddCreditsText.text = string.Empty;
				availableFunds.text = GameManager.TotalCredits.ToString();
				AddCreditsText.transform.localPosition = new Vector3(AddCreditsText.transform.localPosition.x, restingY, AddCreditsText.transform.localPosition.z);
			});
		}
	}
}
