/*
 * Builds the game scene by hand: each object is made through Obj, which names it and can parent
 * it, and gets its scripts and public fields assigned here. Shop rows, store entries and the money
 * text are built as templates and passed to Engine.MakePrefab. Load runs all of this wiring before
 * Engine.Load, so no script runs while its references are still unset. Player finds several of
 * these objects by name or by button method, so renaming one changes which commands reach it.
 */
using UnityEngine;

/// <summary>
/// Builds the game's main scene as the Unity editor would load it: each object with its scripts,
/// each public field wired as in the inspector. Then Awake runs on all and Start on all.
/// </summary>
static class GameScene
{
    /// <summary>
    /// Store entry names in list order: entry i becomes prefabItems[i] of the shop list, and only
    /// "Sound" and "Facebook" also get a text1 label.
    /// </summary>
    internal static readonly string[] storeItems = { "5Tickets", "20Tickets", "Sound", "CashBlast", "DoubleCash", "DoubleEarningRate", "Facebook", "InviteFriends", "Reset", "RateThisApp" };

    /// <summary>
    /// Each name does two jobs: it names a button object under "Buttons" and the TransitionManager
    /// method that button calls. Player.Click looks buttons up by that method name, so these
    /// strings are also what a player types after "click".
    /// </summary>
    internal static readonly string[] transitionHandlers =
    {
        "StrainBtnClicked", "CloseBtnStrainClicked", "EquipmentBtnClicked", "CloseBtnEquipClicked",
        "InvestBtnClicked", "CloseBtnInvestClicked", "StoreBtnClicked", "CloseBtnStoreClicked",
        "GreenhouseBtnClicked", "CloseBtnGreenhouseClicked", "CloseBtnSpinningWheelClicked",
        "SpinBtnClicked", "AddTicketClicked", "CollectMoneyBtnClicked"
    };

    internal static void Load()
    {
        // The scene is complete, with every field set, before Engine.Load starts any script.
        Build();
        Engine.Load();
    }

    static void Build()
    {
        GameObject camera = Obj("Main Camera", null);
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        // The camera script's inputBlocker is a collider on a child of the camera, and
        // Player.Touch drops every tap and drag while that collider is enabled.
        MainCameraScript cameraScript = camera.AddComponent<MainCameraScript>();
        GameObject blocker = Obj("InputBlocker", camera);
        cameraScript.inputBlocker = blocker.AddComponent<BoxCollider>();
        blocker.AddComponent<MeshRenderer>();

        GameObject manager = Obj("GameManager", null);
        // The game-state scripts share one object.
        manager.AddComponent<GameManager>();
        manager.AddComponent<Game>();
        manager.AddComponent<WeedMoneyConstants>();
        manager.AddComponent<GameConstant>();
        manager.AddComponent<WeedMoneyVariables>();
        Obj("ClicksPerSecond", null).AddComponent<ClicksPerSecond>();
        Obj("WebServices", null).AddComponent<WebServicesController>();

        // Player.Tap finds this object by the name "Plant" and sends it OnMouseDown, so the name
        // must stay as it is.
        GameObject plant = Obj("Plant", null);
        plant.AddComponent<InputScript>();
        plant.AddComponent<BoxCollider>();

        // Scripts start in scene order: the shop lists replay the saved levels onto the strain table
        // before the main screen shows the current strain.
        GameObject listsObject = Obj("ListItemController", null);
        // listsObject was created just above, ahead of this object, to keep its earlier place in
        // scene order; its script is added further down.
        GamePlayGUIController gui = Obj("GamePlayGUI", null).AddComponent<GamePlayGUIController>();
        gui.touchRateMultiplier = Obj("TouchMultiplier", null).AddComponent<PackedSprite>();
        gui.ps = Obj("MoneyParticles", null).AddComponent<ParticleSystem>();
        gui.psFeverMode = Obj("FeverParticles", null).AddComponent<ParticleSystem>();
        gui.perSecPs = Obj("PerSecParticles", null).AddComponent<ParticleSystem>();
        gui.balance = Text("Balance", null, "");
        gui.moneyPerSec = Text("MoneyPerSec", null, "");
        // One Material instance is made for the GUI script and set on the Background renderer, so
        // both refer to the same material; charMat and the Character renderer are paired the same
        // way.
        gui.mat = new Material();
        gui.matColor = Obj("Background", null);
        gui.matColor.AddComponent<MeshRenderer>().material = gui.mat;
        gui.matColor.AddComponent<ChangeColor>();
        gui.charMat = new Material();
        gui.character = Obj("Character", null);
        gui.character.AddComponent<MeshRenderer>().material = gui.charMat;
        gui.charName = Text("CharName", null, "");
        gui.charValue = Text("CharValue", null, "");
        gui.ticketCounter = Text("Tickets", null, "");
        gui.adPlugin = Obj("Ads", null).AddComponent<ChartBoostAdManager>();

        GameObject gauge = Obj("FeverGauge", null);
        gauge.AddComponent<UISlider>();
        gauge.AddComponent<UIPanel>();
        gauge.AddComponent<FeverGaugeScript>().feverIcon = Obj("FeverIcon", null);

        MoneyTextController moneyTexts = Obj("MoneyTexts", null).AddComponent<MoneyTextController>();
        // The money text template is made with new GameObject rather than Obj, has no parent, and
        // goes to Engine.MakePrefab instead of staying a plain scene object.
        moneyTexts.moneyText = new GameObject("MoneyText");
        moneyTexts.moneyText.AddComponent<SpriteText>();
        moneyTexts.moneyText.AddComponent<UIPanel>();
        moneyTexts.moneyText.AddComponent<MoneyTextScript>();
        Engine.MakePrefab(moneyTexts.moneyText);
        moneyTexts.startPoint = Obj("MoneyTextStart", null).transform;
        moneyTexts.startPoint.position = new Vector3(0, -1, -2);

        NotificationManager notices = Obj("Notification", null).AddComponent<NotificationManager>();
        // The message text is a child of the notification object, at local position (10, 3, -3).
        notices.notificaitonMsg = Text("NotificationMsg", notices.gameObject, "");
        notices.notificaitonMsg.transform.localPosition = new Vector3(10, 3, -3);
        notices.guiFader = Obj("NotificationFader", notices.gameObject).AddComponent<MeshRenderer>();
        // The fader's renderer is disabled from the start.
        notices.guiFader.enabled = false;

        SoundFXManager sound = Obj("SoundFX", null).AddComponent<SoundFXManager>();
        sound.btnTapSound = Obj("BtnTapSound", sound.gameObject).AddComponent<AudioSource>();
        sound.plantSound = Obj("PlantSound", sound.gameObject).AddComponent<AudioSource>();
        sound.themeMusic = Obj("ThemeMusic", sound.gameObject).AddComponent<AudioSource>();

        GrowCenterScript growCenter = Obj("GrowCenter", null).AddComponent<GrowCenterScript>();
        growCenter.uiSlider = Obj("GreenhouseSlider", growCenter.gameObject).AddComponent<UISlider>();
        growCenter.currentStatus = Text("GreenhouseStatus", growCenter.gameObject, "");
        growCenter.moneyPerHour = Text("GreenhouseMoneyPerHour", growCenter.gameObject, "");
        // LocalPushAndroidBinding sits on the grow center object itself, and its Start sends the
        // device token through WebServicesController.
        growCenter.notify = growCenter.gameObject.AddComponent<LocalPushAndroidBinding>();

        TransitionManager transitions = Obj("TransitionManager", null).AddComponent<TransitionManager>();
        // The five popups below are children of the popUp panel, and Player.Show skips any object
        // under a panel that is not shown, so their contents appear only while popUp is shown.
        transitions.popUp = Obj("PopUp", null).AddComponent<UIPanel>();
        transitions.spinWheelPanel = Obj("SpinWheelPanel", null).AddComponent<UIPanel>();
        transitions.strain = Obj("Strain", transitions.popUp.gameObject);
        transitions.equip = Obj("Equipment", transitions.popUp.gameObject);
        transitions.invest = Obj("Invest", transitions.popUp.gameObject);
        transitions.store = Obj("Store", transitions.popUp.gameObject);
        transitions.greenHouse = Obj("Greenhouse", transitions.popUp.gameObject);
        // Only these three popups get a script on their own object; the store's StorePopUp goes on
        // a child further down, and Greenhouse gets no script here.
        transitions.strain.AddComponent<StrainPopUp>();
        transitions.equip.AddComponent<EquipmentPopUp>();
        transitions.invest.AddComponent<InvestPopUp>();
        Obj("Wheel", transitions.spinWheelPanel.gameObject).AddComponent<SpinningWheelScript>();
        GameObject buttons = Obj("Buttons", null);
        // For example, "StoreBtnClicked" gives an object of that name under "Buttons" whose
        // UIButton calls StoreBtnClicked on the TransitionManager.
        foreach (string handler in transitionHandlers)
        {
            UIButton button = Obj(handler, buttons).AddComponent<UIButton>();
            button.scriptWithMethodToInvoke = transitions;
            button.methodToInvoke = handler;
        }

        // The component is added only now because its lists must be parented under
        // transitions.strain, equip and invest, which did not exist until just above.
        ListItemController lists = listsObject.AddComponent<ListItemController>();
        lists.strainItem = Row("StrainItem");
        lists.equipItem = Row("EquipItem");
        lists.investItem = Row("InvestItem");
        // Each list sits under its popup and, when a row is selected, calls the named method on
        // the ListItemController; Player.Pick presses rows through these three fields.
        lists.strainList = List("StrainList", transitions.strain, lists, "StrinItemSelected");
        lists.equipList = List("EquipList", transitions.equip, lists, "EquipItemSelected");
        lists.investList = List("InvestList", transitions.invest, lists, "InvestItemSelected");

        StorePopUp store = Obj("StorePopUp", transitions.store).AddComponent<StorePopUp>();
        store.shopList = Obj("ShopList", transitions.store).AddComponent<UIScrollList>();
        // The array is sized from storeItems, so the loop fills every slot in name order.
        store.shopList.prefabItems = new GameObject[storeItems.Length];
        for (int i = 0; i < storeItems.Length; i++)
        {
            GameObject item = new GameObject(storeItems[i]);
            item.AddComponent<UIListItem>();
            Obj("Btn", item).AddComponent<UIButton>();
            if (storeItems[i] == "Sound" || storeItems[i] == "Facebook")
            {
                // The two labels start as "SOUND OFF" for Sound and "LOGIN" for Facebook.
                Text("text1", item, storeItems[i] == "Sound" ? "SOUND OFF" : "LOGIN");
            }
            store.shopList.prefabItems[i] = Engine.MakePrefab(item);
        }
        store.inAppScript = Obj("InApp", transitions.store).AddComponent<CommonInAppScript>();
        store.fbScript = Obj("FacebookBinding", transitions.store).AddComponent<FacebookBinding>();
        // isTesting is set to false explicitly.
        store.isTesting = false;

        Obj("BigIntegerFormat", null).AddComponent<BigIntegerFormatClass>();
        Obj("CurrencyTest", null).AddComponent<CurrencyTest>();
        GameObject debugSlider = Obj("DebugSlider", null);
        debugSlider.AddComponent<UISlider>();
        debugSlider.AddComponent<SliderScript>();
        GameObject zoom = Obj("ZoomObject", null);
        zoom.AddComponent<BoxCollider>();
        // Player.Drag finds this object by the name "ZoomObject", sends OnMouseDown and then
        // OnMouseDrag, and ZoomObject scales from the drag distance that MouseDownTest reports.
        zoom.AddComponent<MouseDownTest>().touchPoint = Obj("TouchPoint", null);
        zoom.AddComponent<ZoomObject>();
        GameObject particles = Obj("BackgroundParticles", null);
        // The background particles start at (-10, 0, 1) and run at speed 2.
        particles.transform.position = new Vector3(-10, 0, 1);
        particles.AddComponent<ParticleSystemScript>().speed = 2;
        Obj("ShiningBG", null).AddComponent<ShiningBGScript>();
        UpgradeVisual upgrades = Obj("UpgradeVisual", null).AddComponent<UpgradeVisual>();
        // V1, V2 and V3 are children of the UpgradeVisual object.
        upgrades.V1 = Obj("V1", upgrades.gameObject);
        upgrades.V2 = Obj("V2", upgrades.gameObject);
        upgrades.V3 = Obj("V3", upgrades.gameObject);
    }

    /// <summary>A shop row prefab: icon with its name label, then level, benefit and price.</summary>
    static GameObject Row(string name)
    {
        // The Name label is parented to the icon, not to the row, while Level, Benefit and Price
        // hang directly off the row.
        GameObject row = new GameObject(name);
        row.AddComponent<UIListItem>();
        ListItemScript item = row.AddComponent<ListItemScript>();
        item.icon = Obj("Icon", row).AddComponent<PackedSprite>();
        Text("Name", item.icon.gameObject, "");
        item.levelID = Text("Level", row, "");
        item.benefitVal = Text("Benefit", row, "");
        item.priceVal = Text("Price", row, "");
        return Engine.MakePrefab(row);
    }

    /// <summary>
    /// Makes a scroll list parented under content that calls the named method on handler when a row
    /// is selected.
    /// </summary>
    static UIScrollList List(string name, GameObject content, MonoBehaviour handler, string method)
    {
        UIScrollList list = Obj(name, content).AddComponent<UIScrollList>();
        list.scriptWithMethodToInvoke = handler;
        list.methodToInvoke = method;
        return list;
    }

    static SpriteText Text(string name, GameObject parent, string text)
    {
        // An empty starting text keeps the object out of Player.Show's lines until a script sets
        // it.
        SpriteText sprite = Obj(name, parent).AddComponent<SpriteText>();
        sprite.Text = text;
        return sprite;
    }

    static GameObject Obj(string name, GameObject parent)
    {
        // A null parent leaves the object at the scene root; otherwise it is attached through its
        // transform.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }
}
