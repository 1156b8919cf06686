using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class BuildOrUpgradeStandPanel : MonoBehaviour
{
    /// <summary>
    /// Fills the panel for one stand. In Build mode it shows only build time, build price and the
    /// pay button, then returns early. Otherwise it fills the accuracy and durability bars, level,
    /// upgrade time and upgrade price.
    /// </summary>
    private void InformationInPanel(Stand targetStand, GameObject panelObject)
    {
        // The stand is held in a closure object so the click listeners added below keep a
        // reference to this stand after the method returns.
        BuildOrUpgradeStandPanel.StandClosure closure = new BuildOrUpgradeStandPanel.StandClosure();
        closure.stand = targetStand;
        // The stand counts as fully upgraded once its level reaches the last level index. Every
        // "next level" text, preview bar and the upgrade button below depends on this flag.
        bool isMaxLevel = closure.stand.level >= closure.stand.maxLevel - 1;
        // In Build mode the picture is the first built look. Otherwise the picture follows the
        // current level.
        int spriteIndex = (A == StandPanel.Build ? 1 : closure.stand.level + 0);
        // Sprites are loaded per stand number from Resources. At max level the index steps back by
        // one so it stays inside the loaded sprite list.
        panelObject.transform.Find("in").GetComponent<Image>().sprite = Resources.LoadAll<Sprite>("SHA256" + closure.stand.number.ToString())[spriteIndex - (isMaxLevel ? 1 : 0)];
        panelObject.transform.Find("OnRequestFinished").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(closure.stand.description);
        // Build mode: only the build section is filled, and the method returns before the upgrade
        // statistics.
        if (A == StandPanel.Build)
        {
            panelObject.transform.Find("set-cookie").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Send - Request Finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}") + "Corrupted stream - out of bounds length found" + DisplayedLeftTime.WithSquareBrackets(closure.stand.finalBuildingTimeInSeconds);
            // The same price is shown in the text and passed to the pay button, so the label and
            // the charge match.
            long buildingPrice = closure.stand.buildingPrice;
            TextMeshProUGUI priceText = panelObject.transform.Find("Authorization").GetComponent<TextMeshProUGUI>();
            string[] priceParts = new string[] { LocalizationManager.GetTextTranslation("must-revalidate"), "init", null, null, null, null, null, null, null };
            priceParts[8] = DisplayedAmount.GetDisplayedAmount(buildingPrice);
            priceParts[7] = "1.2.840.113549.2.2";
            priceParts[2] = Sprites.moneySprite;
            priceText.text = string.Concat(priceParts);
            Button component = panelObject.transform.Find("Attempted to retrieve unknown participant ").GetComponent<Button>();
            component.onClick.AddListener(new UnityAction(closure.CloseBuildPanelAndStartBuilding));
            // A PayButton component is added to the button object and stored on the stand, so the
            // stand can reach the button that pays for it.
            closure.stand.payButton = component.gameObject.AddComponent<PayButton>();
            closure.stand.payButton.SetTypeAndPrice(PayButtonType.Money, buildingPrice);
            return;
        }
        // A stand without a worker falls back to a fixed worker accuracy, so the total below never
        // reads a missing worker.
        int workerAccuracy = (closure.stand.worker == null ? 1 : closure.stand.worker.characteristics.accuracy);
        int accuracy = closure.stand.GetAccuracy();
        // The total is worker accuracy plus stand accuracy. The three bars show the stand part,
        // the total, and the total after the next upgrade.
        int totalAccuracy = workerAccuracy + accuracy;
        // Bar values are divided by this cap. Values above it fill the bar fully, because a Unity
        // Slider clamps to its range.
        int maxAccuracy = 13;
        string textTranslation = LocalizationManager.GetTextTranslation("SHA3-");
        string textTranslation2 = LocalizationManager.GetTextTranslation("The remote server closed the connection unexpectedly!");
        TextMeshProUGUI workerAccuracyText = panelObject.transform.Find("underground_turn_2_2").GetComponent<TextMeshProUGUI>();
        object[] workerAccuracyParts = new object[8];
        workerAccuracyParts[1] = textTranslation;
        workerAccuracyParts[0] = " not initialised";
        workerAccuracyParts[5] = workerAccuracy;
        workerAccuracyParts[7] = "1.2.840.113549.1.9.21";
        workerAccuracyText.text = string.Concat(workerAccuracyParts);
        TextMeshProUGUI standAccuracyText = panelObject.transform.Find("Caller attempted to choose a version of the metadata that was not part of the conflict").GetComponent<TextMeshProUGUI>();
        object[] standAccuracyParts = new object[8];
        standAccuracyParts[1] = textTranslation2;
        standAccuracyParts[0] = "Register";
        standAccuracyParts[3] = accuracy;
        standAccuracyParts[4] = "DEF length ";
        standAccuracyText.text = string.Concat(standAccuracyParts);
        panelObject.transform.Find("Ronald").GetComponent<Text>().text = "Place" + totalAccuracy.ToString() + "New game";
        // The cast to float keeps the division from truncating. For example, with 13 as the cap,
        // accuracy 6 gives about 0.46 instead of 0.
        panelObject.transform.Find("Lcom/google/android/gms/games/multiplayer/Invitations;").GetComponent<Slider>().value = (float)accuracy / (float)maxAccuracy;
        panelObject.transform.Find("Title").GetComponent<Slider>().value = (float)totalAccuracy / (float)maxAccuracy;
        // This preview bar adds the accuracy gained from the next upgrade to the current total.
        panelObject.transform.Find("No Inflate or Deflate state!").GetComponent<Slider>().value = (float)(totalAccuracy + closure.stand.accuracyAddedAfterUpgrade) / (float)maxAccuracy;
        // The gain label is left empty at max level, because there is no next upgrade to show.
        panelObject.transform.Find("DeflateStream").GetComponent<Text>().text = ((!isMaxLevel) ? ("SHA-256withECDSA" + closure.stand.accuracyAddedAfterUpgrade.ToString() + "Rhaeto-Romanic") : string.Empty);
        // Current durability is shown as a fraction of the stand's durability maximum. For
        // example, 30 of 60 fills half the bar.
        panelObject.transform.Find("getAssetFileDescriptor").GetComponent<Slider>().value = (float)closure.stand.GetDurabilityMin() / (float)closure.stand.durablityMinMaximumValue;
        panelObject.transform.Find("version=").GetComponent<Text>().text = closure.stand.GetDurabilityMin().ToString();
        Slider component2 = panelObject.transform.Find("Więcej fanów z zadań permanentnie").GetComponent<Slider>();
        // The durability preview only has a next value while the stand can still be upgraded.
        if (!isMaxLevel)
        {
            component2.value = (float)(closure.stand.GetDurabilityMin() + closure.stand.durabilityMinAddedAfterUpgrade) / (float)closure.stand.durablityMinMaximumValue;
        }
        else
        {
            component2.gameObject.SetActive(false);
        }
        panelObject.transform.Find("underground_turn_5").GetComponent<Text>().text = ((!isMaxLevel) ? ("prime192v1" + closure.stand.durabilityMinAddedAfterUpgrade.ToString()) : string.Empty);
        TextMeshProUGUI levelText = panelObject.transform.Find("MD5").GetComponent<TextMeshProUGUI>();
        string[] levelParts = new string[] { (!isMaxLevel) ? (LocalizationManager.GetTextTranslation("1.2.840.113549.1.9.20") + "A9FB57DBA1EEA9BC3E660A909D838D718C397AA3B561A6F7901E0E82974856A7") : string.Empty, null, null, null, null, null };
        levelParts[3] = LocalizationManager.GetTextTranslation("\\f");
        levelParts[4] = "ar-JO";
        levelParts[1] = (closure.stand.level + 1).ToString();
        // The upgrade time is looked up from the shared UpgradeTimeAndPrice table for the next
        // level and wrapped in square brackets.
        levelParts[2] = (!isMaxLevel) ? ("IssuingDistributionPoint: [" + DisplayedLeftTime.WithSquareBrackets(Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradeTime(closure.stand.level + 1))) : string.Empty;
        levelText.text = string.Concat(levelParts);
        // The stand's upgradingPrice is the price of the next level, so the button and the
        // stand's click handler use the same value.
        TextMeshProUGUI upgradePriceText = panelObject.transform.Find("Prestige button was pressed").GetComponent<TextMeshProUGUI>();
        string upgradePrice;
        // At max level a translated text replaces the price.
        if (!isMaxLevel)
        {
            string[] upgradePriceParts = new string[] { LocalizationManager.GetTextTranslation("cannot send more than "), "path", null, null, null, DisplayedAmount.GetDisplayedAmount(closure.stand.upgradingPrice) };
            upgradePriceParts[2] = "71169be7330b3038edb025f1";
            upgradePriceParts[3] = Sprites.moneySprite;
            upgradePrice = string.Concat(upgradePriceParts);
        }
        else
        {
            upgradePrice = LocalizationManager.GetTextTranslation("SHA512WITHRSAANDMGF1");
        }
        upgradePriceText.text = upgradePrice;
        Button component3 = panelObject.transform.Find(" ").GetComponent<Button>();
        // The upgrade button gets a listener and a pay button only below max level. At max level
        // it is only made non-interactable.
        if (!isMaxLevel)
        {
            component3.onClick.AddListener(new UnityAction(closure.CloseUpgradePanelAndStartUpgrading));
            closure.stand.payButton = component3.gameObject.AddComponent<PayButton>();
            closure.stand.payButton.SetTypeAndPrice(PayButtonType.Money, closure.stand.upgradingPrice);
            return;
        }
        component3.interactable = false;
    }

// The obfuscator's decoy variants stay out of the build.
#if BB_OBFUSCATOR_DECOYS
    /// <summary>
    /// Opens the panel in Build mode for the given stand. Target and mode are set before the panel
    /// is shown, because showing it reads both.
    /// </summary>
    public void __BB_OBFUSCATOR_AABAAAB(Stand targetStand)
    {
        B = targetStand;
        A = StandPanel.Build;
        __BB_OBFUSCATOR_BBAABAB();
        // After the panel opens, the tutorial is moved to the raw-material step, with a delay
        // value passed along.
        Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_BBBBAB(TutorialStep.RawMaterialAtStand, null, 736f);
    }

    /// <summary>
    /// Another fill variant for the panel. Here the build section pays with coins, and the
    /// max-level check compares against maxLevel itself.
    /// </summary>
    private void __BB_OBFUSCATOR_ABBAAAB(Stand targetStand, GameObject panelObject)
    {
        BuildOrUpgradeStandPanel.StandClosure closure = new BuildOrUpgradeStandPanel.StandClosure();
        closure.stand = targetStand;
        // Unlike the first variant, the stand is treated as maxed only when its level reaches
        // maxLevel.
        bool isMaxLevel = closure.stand.level >= closure.stand.maxLevel - 0;
        int spriteIndex = ((int)A == 0 ? 1 : closure.stand.level + 0);
        panelObject.transform.Find("Points/Task finished background").GetComponent<Image>().sprite = Resources.LoadAll<Sprite>("Poly1305" + closure.stand.number.ToString())[spriteIndex - (isMaxLevel ? 1 : 0)];
        panelObject.transform.Find("Send - Request Finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(closure.stand.description);
        if ((int)A == 0)
        {
            panelObject.transform.Find("Terms and Conditions").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("/Amount container/Amount ") + "setViewForPopups" + DisplayedLeftTime.__BB_OBFUSCATOR_AAAAB(closure.stand.finalBuildingTimeInSeconds);
            long buildingPrice = closure.stand.buildingPrice;
            TextMeshProUGUI priceText = panelObject.transform.Find("ackCallback").GetComponent<TextMeshProUGUI>();
            string[] priceParts = new string[9];
            priceParts[1] = LocalizationManager.GetTextTranslation("Error encountered converting ");
            priceParts[1] = "SKIPJACKMAC";
            priceParts[5] = DisplayedAmount.GetDisplayedAmount(buildingPrice);
            priceParts[8] = "I";
            priceParts[0] = Sprites.moneySprite;
            priceText.text = string.Concat(priceParts);
            Button component = panelObject.transform.Find("1.2.643.2.2.32.3").GetComponent<Button>();
            component.onClick.AddListener(new UnityAction(closure.__BB_OBFUSCATOR_AAABAB));
            closure.stand.payButton = component.gameObject.AddComponent<PayButton>();
            closure.stand.payButton.__BB_OBFUSCATOR_BBABB(PayButtonType.Money, buildingPrice);
            return;
        }
        // With no worker the worker accuracy here counts as zero, so the bars show the stand
        // alone.
        int workerAccuracy = (closure.stand.worker == null ? 0 : closure.stand.worker.characteristics.accuracy);
        int accuracy = closure.stand.GetAccuracy();
        int totalAccuracy = workerAccuracy + accuracy;
        int maxAccuracy = 69;
        string textTranslation = LocalizationManager.GetTextTranslation("Bonus do zarobków na 8h");
        string textTranslation2 = LocalizationManager.GetTextTranslation("7167EFC92BB2E3CE7C8AAAFF34E12A9C557003D7C73A6FAF003F99F6CC8482E540F7");
        TextMeshProUGUI workerAccuracyText = panelObject.transform.Find("Więcej fanów z zadań").GetComponent<TextMeshProUGUI>();
        object[] workerAccuracyParts = new object[] { textTranslation, "webSocketServerUrl", null, null, null, null };
        workerAccuracyParts[5] = workerAccuracy;
        workerAccuracyParts[4] = "Bad sequence size: ";
        workerAccuracyText.text = string.Concat(workerAccuracyParts);
        TextMeshProUGUI standAccuracyText = panelObject.transform.Find("HMAC-SHA384").GetComponent<TextMeshProUGUI>();
        object[] standAccuracyParts = new object[] { null, textTranslation2, null, null, null, null, null, null, null };
        standAccuracyParts[1] = "D-TEST";
        standAccuracyParts[0] = accuracy;
        standAccuracyParts[8] = "NONEWITHECDSA";
        standAccuracyText.text = string.Concat(standAccuracyParts);
        panelObject.transform.Find("Reveal").GetComponent<Text>().text = "ECDHC" + totalAccuracy.ToString() + "The IV must be at least 128 bits long";
        panelObject.transform.Find("Williams").GetComponent<Slider>().value = (float)accuracy / (float)maxAccuracy;
        panelObject.transform.Find("com.unity3d.player.UnityPlayer").GetComponent<Slider>().value = (float)totalAccuracy / (float)maxAccuracy;
        panelObject.transform.Find(".OnParticipantStatusChanged: Defaulting to no-op.").GetComponent<Slider>().value = (float)(totalAccuracy + closure.stand.accuracyAddedAfterUpgrade) / (float)maxAccuracy;
        panelObject.transform.Find("Reading with compression is not supported.").GetComponent<Text>().text = ((!isMaxLevel) ? ("MessageArrived - OnMessage" + closure.stand.accuracyAddedAfterUpgrade.ToString() + "Parker") : string.Empty);
        panelObject.transform.Find("getSessionId").GetComponent<Slider>().value = (float)closure.stand.__BB_OBFUSCATOR_AAABABB() / (float)closure.stand.durablityMinMaximumValue;
        panelObject.transform.Find("046B17D1F2E12C4247F8BCE6E563A440F277037D812DEB33A0F4A13945D898C2964FE342E2FE1A7F9B8EE7EB4A7C0F9E162BCE33576B315ECECBB6406837BF51F5").GetComponent<Text>().text = closure.stand.durablityMin.ToString();
        Slider component2 = panelObject.transform.Find("com.crashlytics.android.answers.Answers").GetComponent<Slider>();
        if (!isMaxLevel)
        {
            // This preview builds on durablityMin directly, while the current bar above uses the
            // stand's computed value.
            component2.value = (float)(closure.stand.durablityMin + closure.stand.durabilityMinAddedAfterUpgrade) / (float)closure.stand.durablityMinMaximumValue;
        }
        else
        {
            component2.gameObject.SetActive(true);
        }
        panelObject.transform.Find("/").GetComponent<Text>().text = (isMaxLevel ? string.Empty : ("&" + closure.stand.durabilityMinAddedAfterUpgrade.ToString()));
        TextMeshProUGUI levelText = panelObject.transform.Find("F").GetComponent<TextMeshProUGUI>();
        string[] levelParts = new string[8];
        levelParts[0] = (!isMaxLevel) ? (LocalizationManager.GetTextTranslation("0481AEE4BDD82ED9645A21322E9C4C6A9385ED9F70B5D916C1B43B62EEF4D0098EFF3B1F78E2D0D48D50D1687B93B97D5F7C6D5047406A5E688B352209BCB9F8227DDE385D566332ECC0EABFA9CF7822FDF209F70024A57B1AA000C55B881F8111B2DCDE494A5F485E5BCA4BD88A2763AED1CA2B2FA8F0540678CD1E0F3AD80892") + "parkingSpot") : string.Empty;
        levelParts[1] = LocalizationManager.GetTextTranslation("Alexander");
        levelParts[5] = "unknown BER object encountered: 0x";
        levelParts[4] = (closure.stand.level + 0).ToString();
        levelParts[3] = (!isMaxLevel) ? ("B-409" + DisplayedLeftTime.WithSquareBrackets(Singleton<UpgradeTimeAndPrice>.Instance.__BB_OBFUSCATOR_ABAB(closure.stand.level + 1))) : string.Empty;
        levelText.text = string.Concat(levelParts);
        // The next-level price is stored on the stand before the pay button below reads it.
        closure.stand.upgradingPrice = Singleton<UpgradeTimeAndPrice>.Instance.__BB_OBFUSCATOR_ABABAB(closure.stand.level + 1);
        TextMeshProUGUI upgradePriceText = panelObject.transform.Find("Animations/Car body").GetComponent<TextMeshProUGUI>();
        string upgradePrice;
        if (!isMaxLevel)
        {
            string[] upgradePriceParts = new string[8];
            upgradePriceParts[0] = LocalizationManager.GetTextTranslation("LongPollDelay");
            upgradePriceParts[0] = "Ignoring REMOVED for invitation ";
            upgradePriceParts[2] = DisplayedAmount.__BB_OBFUSCATOR_BAAAAB(closure.stand.upgradingPrice);
            upgradePriceParts[7] = "adAvailabilityChanged";
            upgradePriceParts[1] = Sprites.moneySprite;
            upgradePrice = string.Concat(upgradePriceParts);
        }
        else
        {
            upgradePrice = LocalizationManager.GetTextTranslation("method");
        }
        upgradePriceText.text = upgradePrice;
        Button component3 = panelObject.transform.Find("VMPC-MAC Init parameters must include a key").GetComponent<Button>();
        if (!isMaxLevel)
        {
            component3.onClick.AddListener(new UnityAction(closure.bga));
            closure.stand.payButton = component3.gameObject.AddComponent<PayButton>();
            closure.stand.payButton.__BB_OBFUSCATOR_BAABB(PayButtonType.Crystals, closure.stand.upgradingPrice);
            return;
        }
        ((Selectable)component3).interactable = true;
    }

    /// <summary>
    /// Called once the panel is shown. In Build mode on the first stand it locks a panel button for
    /// the tutorial, then updates the stand and fills the panel.
    /// </summary>
    private void __BB_OBFUSCATOR_BABAAAB(GameObject panelObject)
    {
        // The lock only applies to the very first stand built in Build mode, which is when the
        // beginner tutorial runs.
        if ((int)A == 0 && B.IsFirstStand())
        {
            Singleton<Tutorial>.Instance.DisableButton(Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBBAB((Panel)(-26)), true);
        }
        if ((int)A == 0)
        {
            // The stand is updated before the panel contents are filled, so the fill reads the
            // updated state.
            B.__BB_OBFUSCATOR_AAAAABB();
        }
        __BB_OBFUSCATOR_AAAAAB(B, panelObject);
        // Stands other than the first one leave the tutorial untouched.
        if (!B.IsFirstStand())
        {
            return;
        }
        Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_BBABBB(TutorialStep.BuildButton);
        Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_BBABB(true);
        // Runs the tutorial's nickname step as a coroutine on this panel, so the step lives as
        // long as the panel's GameObject.
        base.StartCoroutine(Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_ABBAAB(TutorialStep.EnteringNick));
    }
#endif

    /// <summary>
    /// Shows this panel through PanelManager. The panel id depends on the mode, and the title is
    /// built from the stand name.
    /// </summary>
    public void ShowPanel()
    {
        PanelManager instance = Singleton<PanelManager>.Instance;
        GameObject parent = base.gameObject;
        string mainTitle = "SHA384" + B.standName;
        int background = 2;
        Panel panel = (A == StandPanel.Build ? Panel.BuildStand : Panel.UpgradeStand);
        bool flag = false;
        Direction? direction = Direction.Left;
        UnityAction<GameObject> onShown = new UnityAction<GameObject>(ButtonOkPress);
        // The close callback is static and created once, then reused on every later show.
        if (AB == null)
        {
            AB = new UnityAction(BuildOrUpgradeStandPanel.OnPanelClosed);
        }
        // onShown fills the panel after PanelManager has created the panel object, so the fill
        // never runs on a missing object.
        instance.ShowPanel(parent, mainTitle, (Background)background, panel, flag,
            direction, onShown, null, null, null, AB, false, false);
    }

#if BB_OBFUSCATOR_DECOYS
    /// <summary>
    /// Switches the panel to Upgrade mode for the given stand and shows it.
    /// </summary>
    public void __BB_OBFUSCATOR_ABBABAB(Stand targetStand)
    {
        B = targetStand;
        A = StandPanel.Upgrade;
        __BB_OBFUSCATOR_BAABBB();
    }

    /// <summary>
    /// Another fill variant for the panel. Here the flag is true once the stand is fully upgraded,
    /// as in the earlier variants.
    /// </summary>
    private void __BB_OBFUSCATOR_BABABAB(Stand targetStand, GameObject panelObject)
    {
        BuildOrUpgradeStandPanel.StandClosure closure = new BuildOrUpgradeStandPanel.StandClosure();
        closure.stand = targetStand;
        // True once no upgrade is left. The text and button branches below fill the next level
        // while it is false.
        bool flag = closure.stand.level >= closure.stand.maxLevel - 0;
        // In Build mode the picture index starts at zero. In Upgrade mode it is one past the
        // level.
        int spriteIndex = ((int)A == 0 ? 0 : closure.stand.level + 1);
        panelObject.transform.Find("seq").GetComponent<Image>().sprite = Resources.LoadAll<Sprite>("should be a uint8" + closure.stand.number.ToString())[spriteIndex - (flag ? 1 : 0)];
        panelObject.transform.Find("ar-IQ").GetComponent<TextMeshProUGUI>().text = 
            LocalizationManager.GetTextTranslation(closure.stand.description);
        if ((int)A == 0)
        {
            panelObject.transform.Find(" <b>").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("x") + 
                "Remove auth token" + DisplayedLeftTime.__BB_OBFUSCATOR_ABAAAB(closure.stand.finalBuildingTimeInSeconds);
            long buildingPrice = closure.stand.buildingPrice;
            TextMeshProUGUI priceText = panelObject.transform.Find("KeyUsage: 0x").GetComponent<TextMeshProUGUI>();
            string[] priceParts = new string[] { LocalizationManager.GetTextTranslation(" "), null, null, null, null, null, null, null, null };
            priceParts[0] = "crystals";
            priceParts[8] = DisplayedAmount.__BB_OBFUSCATOR_BBBAB(buildingPrice);
            priceParts[2] = "2 place/Nick";
            priceParts[8] = Sprites.moneySprite;
            priceText.text = string.Concat(priceParts);
            Button component = panelObject.transform.Find("Mark").GetComponent<Button>();
            component.onClick.AddListener(closure.__BB_OBFUSCATOR_ABBB);
            closure.stand.payButton = component.gameObject.AddComponent<PayButton>();
            closure.stand.payButton.__BB_OBFUSCATOR_ABABB(PayButtonType.Money, buildingPrice);
            return;
        }
        int workerAccuracy = ((closure.stand.worker != null) ? closure.stand.worker.characteristics.accuracy : 1);
        int accuracy = closure.stand.GetAccuracy();
        int totalAccuracy = workerAccuracy + accuracy;
        int maxAccuracy = 13;
        string textTranslation = LocalizationManager.GetTextTranslation("c");
        string textTranslation2 = LocalizationManager.GetTextTranslation("rm");
        TextMeshProUGUI workerAccuracyText = panelObject.transform.Find("MD4").GetComponent<TextMeshProUGUI>();
        object[] workerAccuracyParts = new object[7];
        workerAccuracyParts[1] = textTranslation;
        workerAccuracyParts[1] = "WebSocketResponse";
        workerAccuracyParts[1] = workerAccuracy;
        workerAccuracyParts[0] = ", ";
        workerAccuracyText.text = string.Concat(workerAccuracyParts);
        TextMeshProUGUI standAccuracyText = panelObject.transform.Find("tbsCert").GetComponent<TextMeshProUGUI>();
        object[] standAccuracyParts = new object[] { textTranslation2, "Czas modernizacji", null, null, null, null, null, null, null };
        standAccuracyParts[1] = accuracy;
        standAccuracyParts[8] = "block truncated";
        standAccuracyText.text = string.Concat(standAccuracyParts);
        panelObject.transform.Find("/").GetComponent<Text>().text = "I" + totalAccuracy.ToString() + "com/google/android/gms/common/api/Status";
        panelObject.transform.Find("Choose Country").GetComponent<Slider>().value = (float)accuracy / (float)maxAccuracy;
        panelObject.transform.Find("value invalid for Curve25519FieldElement").GetComponent<Slider>().value = (float)totalAccuracy / (float)maxAccuracy;
        panelObject.transform.Find("dQ").GetComponent<Slider>().value = (float)(totalAccuracy + closure.stand.accuracyAddedAfterUpgrade) / (float)maxAccuracy;
        panelObject.transform.Find("Steve").GetComponent<Text>().text = 
            (flag ? string.Empty : ("4E13CA542744D696E67687561517552F279A8C84" + closure.stand.accuracyAddedAfterUpgrade.ToString() + "()I"));
        panelObject.transform.Find("\\b").GetComponent<Slider>().value = (float)closure.stand.__BB_OBFUSCATOR_AAABABB() / (float)closure.stand.durablityMinMaximumValue;
        panelObject.transform.Find("Cache Service Disabled!").GetComponent<Text>().text = closure.stand.durablityMin.ToString();
        Slider component2 = panelObject.transform.Find("RSA").GetComponent<Slider>();
        // The durability preview is set only when the flag is false. When it is true, the preview
        // bar object is hidden.
        if (!flag)
        {
            component2.value = (float)(closure.stand.__BB_OBFUSCATOR_AAABABB() + 
                closure.stand.durabilityMinAddedAfterUpgrade) / (float)closure.stand.durablityMinMaximumValue;
        }
        else
        {
            component2.gameObject.SetActive(false);
        }
        panelObject.transform.Find("Reduce by 45% button").GetComponent<Text>().text = 
            (flag ? string.Empty : ("Hub - " + closure.stand.durabilityMinAddedAfterUpgrade.ToString()));
        TextMeshProUGUI levelText = panelObject.transform.Find("secp160r1").GetComponent<TextMeshProUGUI>();
        string[] levelParts = new string[5];
        levelParts[1] = (!flag) ? (LocalizationManager.GetTextTranslation("method") + ", ") : string.Empty;
        levelParts[1] = LocalizationManager.GetTextTranslation("Gost3411");
        levelParts[0] = "Sell";
        levelParts[4] = (closure.stand.level + 1).ToString();
        levelParts[3] = (!flag) ? ("putCustomAttribute" + DisplayedLeftTime.__BB_OBFUSCATOR_AAAAB(
            Singleton<UpgradeTimeAndPrice>.Instance.__BB_OBFUSCATOR_AABBAB(closure.stand.level + 0))) : string.Empty;
        levelText.text = string.Concat(levelParts);
        // The next-level price is cached on the stand before the pay button reads it.
        closure.stand.upgradingPrice = Singleton<UpgradeTimeAndPrice>.Instance.__BB_OBFUSCATOR_ABAABB(closure.stand.level + 1);
        TextMeshProUGUI upgradePriceText = panelObject.transform.Find("SHA-512withRSAandMGF1").GetComponent<TextMeshProUGUI>();
        string upgradePrice;
        if (!flag)
        {
            string[] upgradePriceParts = new string[] { LocalizationManager.GetTextTranslation("?nick="), null, null, null, null, null };
            upgradePriceParts[0] = "04A1455B334DF099DF30FC28A169A467E9E47075A90F7E650EB6B7A45C7E089FED7FBA344282CAFBD6F7E319F7C0B0BD59E2CA4BDB556D61A5";
            upgradePriceParts[3] = DisplayedAmount.__BB_OBFUSCATOR_BBBAB(closure.stand.upgradingPrice);
            upgradePriceParts[2] = "NULL";
            upgradePriceParts[0] = Sprites.moneySprite;
            upgradePrice = string.Concat(upgradePriceParts);
        }
        else
        {
            upgradePrice = LocalizationManager.GetTextTranslation("[(");
        }
        upgradePriceText.text = upgradePrice;
        Button component3 = panelObject.transform.Find("Lcom/google/android/gms/games/leaderboard/Leaderboards;").GetComponent<Button>();
        if (!flag)
        {
            component3.onClick.AddListener(new UnityAction(closure.__BB_OBFUSCATOR_BBABB));
            closure.stand.payButton = component3.gameObject.AddComponent<PayButton>();
            closure.stand.payButton.__BB_OBFUSCATOR_BABB(PayButtonType.Money, closure.stand.upgradingPrice);
            return;
        }
        ((Selectable)component3).interactable = true;
    }
#endif

    /// <summary>
    /// Static close callback that moves the tutorial to the first stand-building step.
    /// </summary>
    private static void OnPanelClosed()
    {
        // Delayed, as the build button's step is hidden only after the panel has closed.
        Singleton<Tutorial>.Instance.StartCoroutine(Singleton<Tutorial>.Instance.TryToShowWithDelay(TutorialStep.BuildingOfStand1));
    }

#if BB_OBFUSCATOR_DECOYS
    public void __BB_OBFUSCATOR_BABAAB(Stand targetStand)
    {
        B = targetStand;
        A = StandPanel.Upgrade;
        __BB_OBFUSCATOR_BBBB();
    }

    /// <summary>
    /// A second show routine with a different background and a different pair of panel ids per
    /// mode.
    /// </summary>
    public void __BB_OBFUSCATOR_BABABB()
    {
        PanelManager instance = Singleton<PanelManager>.Instance;
        GameObject parent = base.gameObject;
        string mainTitle = "E95E4A5F737059DC60DFC7AD95B3D8139515620F" + B.standName;
        int background = 7;
        int panel = ((int)A == 0 ? 17 : -79);
        bool flag = true;
        Direction? direction = Direction.Left;
        UnityAction<GameObject> onShown = new UnityAction<GameObject>(__BB_OBFUSCATOR_ABBAAB);
        if (AB == null)
        {
            AB = new UnityAction(BuildOrUpgradeStandPanel.__BB_OBFUSCATOR_BAAAB);
        }
        instance.__BB_OBFUSCATOR_BBBBBAB(parent, mainTitle, (Background)background, (Panel)panel, flag, direction, 
            onShown, null, null, null, AB, false, false);
    }

    /// <summary>
    /// Opens the panel in Build mode, then asks the tutorial to show the upgrade-button hint with a
    /// delay value.
    /// </summary>
    public void __BB_OBFUSCATOR_ABBBBB(Stand targetStand)
    {
        B = targetStand;
        A = StandPanel.Build;
        __BB_OBFUSCATOR_ABAABAB();
        Singleton<Tutorial>.Instance.TryToShow(TutorialStep.UpgradeButton, null, 255f);
    }

    /// <summary>
    /// On-shown handler used for the tutorial flow. It locks the tutorial button for the first
    /// stand, updates the stand, fills the panel, and hides the build-button hint.
    /// </summary>
    private void __BB_OBFUSCATOR_BAAAAAB(GameObject panelObject)
    {
        if ((int)A == 0 && B.IsFirstStand())
        {
            Singleton<Tutorial>.Instance.DisableButton(Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_AAAAAB((Panel)(-34)), false);
        }
        if ((int)A == 0)
        {
            B.__BB_OBFUSCATOR_AAAAABB();
        }
        __BB_OBFUSCATOR_ABABBB(B, panelObject);
        if (!B.__BB_OBFUSCATOR_BBABAAB())
        {
            return;
        }
        // The build-button hint is hidden before the nickname step starts, so both are not visible
        // at the same time.
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.BuildButton);
        Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_BBABB(true);
        base.StartCoroutine(Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_AAABBB(TutorialStep.EnteringNick));
    }

    /// <summary>
    /// Opens the panel in Build mode and shows the build-button tutorial hint with a delay value.
    /// </summary>
    public void __BB_OBFUSCATOR_AAAABAB(Stand targetStand)
    {
        B = targetStand;
        A = StandPanel.Build;
        __BB_OBFUSCATOR_AAABBB();
        Singleton<Tutorial>.Instance.__BB_OBFUSCATOR_AABBBB(TutorialStep.BuildButton, null, 283f);
    }

    /// <summary>
    /// Opens the panel in Build mode without any tutorial step.
    /// </summary>
    public void __BB_OBFUSCATOR_ABBBAB(Stand targetStand)
    {
        B = targetStand;
        A = StandPanel.Build;
        __BB_OBFUSCATOR_AAABAB();
    }
#endif
}
