/*
 * Builds the whole menu scene in code before any frame runs. Load first creates the shared
 * objects, then the three screens, then wires each screen in a fixed order. BuildMain needs the
 * items screen's CheckItensInGame for the Items button, and it returns the CheckQuestCount that
 * BuildStore later gives its store notification. The helpers Ui, Add, Label and TextButton create
 * RectTransform objects under a parent. Set fills fields that differ only by a number suffix.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The menu scene, loaded in code as the engine loads it from its scene file: the objects, their
/// inspector fields and the buttons' listeners. It holds no game logic of its own.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Slot i pairs with row i of the three quest tables and with the fields numbered "0" + (i +
    /// 1). Its name also forms the object names "Button X", "Star X" and "Quest X".
    /// </summary>
    static readonly string[] Slots = { "NearMiss", "Survive", "Distance", "Videos", "GameComplete" };

    // Each slot's quest table: descriptions, thresholds and rewards.
    static readonly string[][] QuestDescriptions =
    {
        new[] { "Make 10 near misses", "Make 25 near misses", "Make 50 near misses" },
        new[] { "Survive 3 events", "Survive 5 events", "Survive 10 events" },
        new[] { "Drive 5000 m", "Drive 10000 m", "Drive 20000 m" },
        new[] { "Watch 1 video", "Watch 2 videos", "Watch 3 videos" },
        new[] { "Finish 3 races", "Finish 5 races", "Finish 10 races" },
    };

    /// <summary>
    /// Thresholds, in the same order as the descriptions in the same row. For example, the Distance
    /// row reads 5000, 10000 and 20000 for "Drive 5000 m" to "Drive 20000 m".
    /// </summary>
    static readonly int[][] QuestValues =
    {
        new[] { 10, 25, 50 }, new[] { 3, 5, 10 }, new[] { 5000, 10000, 20000 }, new[] { 1, 2, 3 }, new[] { 3, 5, 10 },
    };

    /// <summary>
    /// Credits for each tier, indexed like QuestValues.
    /// </summary>
    static readonly int[][] QuestCredits =
    {
        new[] { 100, 250, 500 }, new[] { 150, 300, 600 }, new[] { 200, 400, 800 }, new[] { 100, 200, 300 }, new[] { 150, 300, 700 },
    };

    // The store's items: their IDs, as CheckItensCountNotification switches on them, and costs.
    static readonly (Type type, string id, string label, int cost)[] Items =
    {
        (typeof(ItemNearMissComboTime), "NearMissComboItem", "Near Miss +1 second", 1000),
        (typeof(ItemHeadStart), "HeadStartIem", "Head Start", 1500),
        (typeof(ItemMagnet), "MagnetItem", "Credits Magnet", 1200),
        (typeof(ItemNearMissRadius), "NearMissRadiusItem", "Near Miss Radius", 1000),
        (typeof(ItemSteeringSpeed), "SteeringSpeedItem", "Steering Speed", 1000),
    };

    /// <summary>
    /// Everything is created and wired before the first frame. Awake and Start then run on the
    /// engine host's next frame, so fields set here, such as GameManager's player and menuSystem,
    /// are already in place when GameManager.Awake copies them to its statics.
    /// </summary>
    public static void Load()
    {
        new GameObject("EventSystem", typeof(EventSystem));
        new GameObject("Security", typeof(Security));
        new GameObject("QuestStats", typeof(QuestStats));
        new GameObject("GoogleAdmobBanner", typeof(GoogleAdmobBanner));
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Each clip holds a single sample. PlaySfx looks clips up by name, so only "BuyItem" and
        // "ClaimReward" can be played.
        sound.sfxClips = new[] { AudioClip.Create("BuyItem", 1, 1, 44100, false), AudioClip.Create("ClaimReward", 1, 1, 44100, false) };

        MenuSystem menuSystem = new GameObject("MenuSystem").AddComponent<MenuSystem>();
        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.player = new GameObject("Player").AddComponent<PlayerControl>();
        gameManager.menuSystem = menuSystem;
        gameManager.bottomInfoPopup = Popup<InfoPopup>("BottomInfo");
        gameManager.middleScreenInfoPopup = Popup<MiddleScreenInfoPopup>("MiddleInfo");

        MenuScreen main = Add<MenuScreen>("MainMenu", null);
        MenuScreen store = Add<MenuScreen>("StoreMenu", null);
        MenuScreen items = Add<MenuScreen>("StoreItensIngameMenu", null);
        // MenuSystem.Start shows main. The other two screens turn their input off, so Tap finds
        // none of their buttons until ShowScreen is called for them.
        menuSystem.firstScreen = main;
        foreach (MenuScreen screen in new[] { store, items })
            screen.StartHidden();

        // This is created before BuildMain because the Items button adds check.CheckItens as a
        // listener. BuildItems fills it afterwards.
        CheckItensInGame check = items.gameObject.AddComponent<CheckItensInGame>();
        CheckQuestCount quests = BuildMain(main, menuSystem, store, items, check);
        BuildStore(store, menuSystem, main, quests);
        BuildItems(check, menuSystem, main);
    }

    static CheckQuestCount BuildMain(MenuScreen main, MenuSystem menuSystem, MenuScreen store, MenuScreen items, CheckItensInGame check)
    {
        Transform t = main.transform;
        Add<MenuBackground>("Background", t);
        // The parent is null, so the overlay is a root object and not part of the main screen's
        // hierarchy.
        Add<FadeIn>("FadeOverlay", null, typeof(CanvasGroup)).mTimer = 1f;
        Add<Version>("Version", t).mText = Label("Version", t);
        QuestCountdownTimer timer = Add<QuestCountdownTimer>("QuestTimer", t);
        timer.HoursMinutesTimer = Label("QuestTimerHours", t);
        timer.HoursMinutes = Label("QuestTimerHoursUnit", t);
        timer.MinutesSecondsTimer = Label("QuestTimerMinutes", t);
        timer.MinutesSeconds = Label("QuestTimerMinutesUnit", t);

        CheckQuestCount quests = Add<CheckQuestCount>("Quests", t);
        // The timer and the quest list share one CheckQuestCount.
        timer.CheckQuestsCount = quests;
        for (int i = 0; i < Slots.Length; i++)
        {
            // This gives "01" for i = 0 up to "05" for i = 4, matching field names such as
            // ClaimButton01.
            string n = "0" + (i + 1);
            // claim is declared inside the loop, so each lambda keeps its own name. For i = 1 the
            // button is named "Button Survive" and passes that same string to ClaimReward.
            string claim = "Button " + Slots[i];
            Button button = TextButton(claim, t, "Not Yet", () => quests.ClaimReward(claim));
            Set(quests, "ClaimButton" + n, button);
            // This finds the caption label that TextButton put under the button.
            Set(quests, "ClaimButtonText" + n, button.GetComponentInChildren<Text>());
            Set(quests, "StarImage" + n, Ui("Star " + Slots[i], t));
            Set(quests, "QuestItems" + n, Label("Quest " + Slots[i], t));
            // The target fields must be public and of array type. Set throws on a missing field or
            // a mismatched type.
            Set(quests, "QuestValue" + n, QuestValues[i]);
            Set(quests, "QuestDescription" + n, QuestDescriptions[i]);
            Set(quests, "QuestCredits" + n, QuestCredits[i]);
        }
        quests.Notification = Add<Image>("Notification", t);
        quests.NotificationText = Label("NotificationText", quests.Notification.transform);
        quests.AddCreditsText = Label("AddCredits", t);
        quests.availableFunds = Label("Funds", t);

        // The gift button is one object carrying a Button, an Image and the GiftCheck, so a tap on
        // "GiftButton" calls ApplyCredits.
        GiftCheck gift = Add<GiftCheck>("GiftButton", t, typeof(Button), typeof(Image));
        gift.GetComponent<Button>().onClick.AddListener(gift.ApplyCredits);
        gift.nextInText = Label("GiftNextIn", gift.transform, "Next in:");
        gift.HoursMinutesTimer = Label("GiftTimer", gift.transform);
        gift.AddCreditsText = Label("GiftAddCredits", t);
        gift.AddCreditsText.gameObject.AddComponent<CanvasGroup>();

        TextButton("Store", t, "Store", () => menuSystem.ShowScreen(store));
        // A tap on Items both shows the items screen and calls check.CheckItens.
        TextButton("Items", t, "Items", () => menuSystem.ShowScreen(items)).onClick.AddListener(check.CheckItens);
        return quests;
    }

    static void BuildStore(MenuScreen store, MenuSystem menuSystem, MenuScreen main, CheckQuestCount quests)
    {
        Transform t = store.transform;
        // GamePlay's credit-pack and unlock methods become the panel buttons' listeners further
        // down.
        GamePlay gamePlay = store.gameObject.AddComponent<GamePlay>();
        MessageInAppUI messages = store.gameObject.AddComponent<MessageInAppUI>();
        // Store items and purchase buttons go under this panel rather than directly under the
        // screen.
        messages.StoreUI = Ui("StorePanel", t, typeof(CanvasGroup));
        Transform panel = messages.StoreUI.transform;
        messages.availableFunds = Label("StoreFunds", t);
        messages.AddCreditsText = Label("StoreAddCredits", t);
        messages.MessageBoxUI = Ui("MessageBox", t, typeof(CanvasGroup));
        Transform box = messages.MessageBoxUI.transform;
        messages.MessageBoxUIText = Label("MessageTitle", box);
        messages.MessageBoxUIItemText = Label("MessageItem", box);
        messages.MessageBoxUIErrorCodeText = Label("MessageErrorCode", box);
        TextButton("CloseMessage", box, "OK", messages.HideCanvasMessageOnClickUI);

        // The CheckQuestCount built on the main screen gets its in-store notification here, so
        // BuildMain must run before BuildStore.
        quests.NotificationInStore = Add<Image>("StoreNotification", t);
        quests.NotificationTextInStore = Label("StoreNotificationText", quests.NotificationInStore.transform);

        foreach (var item in Items)
        {
            // Ui adds item.type, and GetComponent<StoreItem> finds it only if that type derives
            // from StoreItem. Otherwise storeItem is null and the next line throws.
            var storeItem = (StoreItem)Ui(item.id, panel, item.type).GetComponent<StoreItem>();
            // The object name and itemID are the same string, so, for example, "MagnetItem" gets
            // the button "Buy MagnetItem".
            storeItem.itemID = item.id;
            storeItem.cost = item.cost;
            storeItem.isConsumable = true;
            storeItem.maxUpgradeCount = 10;
            // For example, this gives "Credits Magnet: 1200 c".
            Label(item.id + " Label", storeItem.transform, item.label + ": " + item.cost + " c");
            // storeItem is declared per iteration, so each Buy button calls its own item.
            TextButton("Buy " + item.id, storeItem.transform, "Buy", () => storeItem.TryPurchase());
        }
        TextButton("Buy SmallCreditPack", panel, "Small Credit Pack", gamePlay.BuySmallCreditPack);
        TextButton("Buy MediumCreditPack", panel, "Medium Credit Pack", gamePlay.BuyMediumCreditPack);
        TextButton("Buy MegaCreditPack", panel, "Mega Credit Pack", gamePlay.BuyMegaCreditPack);
        // The permanent items have no cost in the Items table; their buttons call GamePlay
        // directly.
        PermanentItem<GameCheckShieldItem>("UnlockShields", panel, "Unlock 5 start shields", gamePlay.UnlockShields);
        PermanentItem<GameCheckSupportIndieItem>("SupportIndieDevs", panel, "Support the indie devs", gamePlay.SuportIndieDevs);
        // Back uses the Back direction, so the fade runs the opposite way to the forward Store
        // transition.
        TextButton("StoreBack", panel, "Back", () => menuSystem.ShowScreen(main, MenuScreen.TransitionDirection.Back));
    }

    static void BuildItems(CheckItensInGame check, MenuSystem menuSystem, MenuScreen main)
    {
        Transform t = check.transform;
        // Index i of ItemUniqueID, mButton and NotificationText always refers to Items[i], so the
        // three arrays must stay in Items order.
        check.ItemUniqueID = Items.Select(i => i.id).ToArray();
        check.mButton = new Button[Items.Length];
        check.NotificationText = new Text[Items.Length];
        for (int i = 0; i < Items.Length; i++)
        {
            CheckItensCountNotification use = Add<CheckItensCountNotification>("Use " + Items[i].id, t, typeof(Button), typeof(Image));
            use.ItemUniqueID = Items[i].id;
            // One Text is shared by the button's component and by check's array, starting at "0".
            use.NotificationText = check.NotificationText[i] = Label("Use " + Items[i].id + " Count", use.transform, "0");
            check.mButton[i] = use.GetComponent<Button>();
            // Tap skips a button that is not interactable, so these stay untappable until
            // something enables them.
            check.mButton[i].interactable = false;
            check.mButton[i].onClick.AddListener(use.OnPressed);
        }
        TextButton("ItemsBack", t, "Back", () => menuSystem.ShowScreen(main, MenuScreen.TransitionDirection.Back));
    }

    /// <summary>
    /// A root object with a CanvasGroup, plus a child label named name + "Text", such as
    /// "BottomInfoText".
    /// </summary>
    static T Popup<T>(string name) where T : Component
    {
        T popup = Add<T>(name, null, typeof(CanvasGroup));
        Label(name + "Text", popup.transform);
        return popup;
    }

    static void PermanentItem<T>(string name, Transform parent, string title, UnityAction buy) where T : MonoBehaviour
    {
        // A null caption adds no label. The title and cost labels below take its place.
        Button button = TextButton(name, parent, null, buy);
        T item = button.gameObject.AddComponent<T>();
        // Set throws unless T has public fields with exactly these names.
        Set(item, "titleDescriptionText", Label(name + " Title", button.transform, title));
        Set(item, "costNumText", Label(name + " Cost", button.transform, "Buy"));
        Set(item, "Foreground", Add<Image>(name + " Foreground", button.transform));
    }

    /// <summary>A screen other than the first starts hidden and takes no input.</summary>
    static void StartHidden(this MenuScreen screen)
    {
        // Alpha is left as it is. Print hides texts only under a CanvasGroup whose alpha is 0.
        screen.GetComponent<CanvasGroup>().interactable = false;
        screen.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>A UI object under parent, with these components.</summary>
    public static GameObject Ui(string name, Transform parent, params Type[] components)
    {
        // RectTransform always comes first, followed by the requested components in order.
        var gameObject = new GameObject(name, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        // A null parent makes the object a root.
        gameObject.transform.parent = parent;
        return gameObject;
    }

    static T Add<T>(string name, Transform parent, params Type[] components) where T : Component
    {
        // T is appended last, after any extra components such as CanvasGroup or Image.
        return Ui(name, parent, components.Append(typeof(T)).ToArray()).GetComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button TextButton(string name, Transform parent, string caption, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent, typeof(Image));
        // With a null caption no child Text is made, so GetComponentInChildren on such a button
        // finds only labels added later.
        if (caption != null)
            Label(name + " Text", button.transform, caption);
        button.onClick.AddListener(onClick);
        return button;
    }

    // An inspector field set by name: the quest slots' fields numbered 01 to 05, and the two
    // permanent items' fields of the same names.
    static void Set(object target, string field, object value)
    {
        // GetField(string) sees only public fields, and returns null for any other name, which
        // makes this line throw.
        target.GetType().GetField(field).SetValue(target, value);
    }
}
