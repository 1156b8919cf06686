using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public partial class ProductionPanel : Singleton<ProductionPanel>
{
    private sealed partial class oo
    {
        // The obfuscator's decoys (their panels, members and strings exist nowhere) stay out of the build.
#if BB_OBFUSCATOR_DECOYS
        /// <summary>
        /// Changes the ReportProblem panel before refreshing the car view, so the refresh sees the
        /// new panel state. The GameObject argument is not read.
        /// </summary>
        internal void __BB_OBFUSCATOR_BAAABB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBAABB(Panel.ReportProblem);
            B.__BB_OBFUSCATOR_BBAAB(Singleton<Production>.Instance.selectedCar);
        }

        /// <summary>
        /// Changes a panel, then passes false to a method on B. The bool is the only difference
        /// between this and its sibling handlers that pass true.
        /// </summary>
        internal void __BB_OBFUSCATOR_BAABAB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABABAAB(Panel.ReportProblemConfirmation);
            B.__BB_OBFUSCATOR_BBAABB(false);
        }

        internal void __BB_OBFUSCATOR_BAAAAB(GameObject A)
        {
            // Writes the shared selection first, so the local read-back below refers to the same
            // car as this.A. Every later price and level on this screen comes from that selection.
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("C").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("1.2.643.2.2.3"), "SEED engine not initialised", Singleton<Production>.Instance.__BB_OBFUSCATOR_ABABAAB(this.A));
            // The price is computed from the current car-value level. An upgrade through the
            // delegate below changes the level, so this figure is stale until the row is built
            // again.
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            // Transform.Find returns null when no child has this name, and then .gameObject
            // throws. The prefab must contain each child looked up here.
            GameObject d = A.transform.Find("input").gameObject;
            // The delegate is bound to the Production singleton as it stands now. The row calls
            // back into that instance when the upgrade is taken.
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_ABAABB);
            // Each row gets the same set of arguments in the same order: target object, current
            // level, two strings, price, and the level-adding delegate. The price and the level
            // must come from the same level field.
            B.__BB_OBFUSCATOR_AAABBB(d, this.A.carValueLevel, "Game", "chunkLength: {0:N0}", b, e);
            // Project-development row. It is priced from its own level, not the car-value level.
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find(", defaulting to VideoQualityLevel.Unknown.").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BAABAAB);
            B.__BB_OBFUSCATOR_BABAB(i, this.A.projectDevelopmentLevel, "obj", "SHA-224withRSA", g, l);
            // Build-time row, priced from carConstructionTimeLevel.
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("2000000000000000000000000000005A79FEC67CB6E91F1C1DA800E478A5").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AAAAAAB);
            B.UpgradeOfCarValue(r, this.A.carConstructionTimeLevel, " ", "E87579C11079F43DD824993C2CEE5ED3", q, u);
            A.transform.Find("Korean").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_BABAB));
        }

        /// <summary>
        /// Builds the same three upgrade rows as the other row builders. Only the child names, the
        /// label source (GetHumanizedCarType here) and the bound delegates differ.
        /// </summary>
        internal void __BB_OBFUSCATOR_BAABB(GameObject A)
        {
            // Selection is reassigned on every build, so building a row for one car makes it the
            // selected car for the whole panel.
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("invalid F2m field value").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("RIPEMD160withRSA"), "'curve' is of an unsupported type", Singleton<Production>.Instance.GetHumanizedCarType(this.A));
            // Each GetPriceOfUpgrade call takes the car together with the one level field that
            // belongs to its row.
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("HTTP/1.1 200 Ok\r\n").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BBABAB);
            B.__BB_OBFUSCATOR_AAABBB(d, this.A.carValueLevel, "DER", "Auth finished. Proceeding.", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("CtsBlockCipher can only accept ECB, or CBC ciphers").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BBABB);
            B.__BB_OBFUSCATOR_BABAAB(i, this.A.projectDevelopmentLevel, "[Answers] Expected custom attribute value to be non-null. Received: {0}", "Cannot use GetAvailableInputBytes() in blocking mode! Use ApplicationDataAvailable() instead.", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("ku").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AABAAB);
            B.__BB_OBFUSCATOR_AAABBB(r, this.A.carConstructionTimeLevel, "cipher", "Error", q, u);
            A.transform.Find("data error").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_AABBB));
        }

        internal void __BB_OBFUSCATOR_AABAB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BAABBAB(Panel.ReportProblemResult);
            B.__BB_OBFUSCATOR_AAAAAB(true);
        }

        /// <summary>
        /// Closes ExplanationOfPerks if it is open. TryToClosePanel suggests no error when it is
        /// already closed. Then the view of the currently selected car is refreshed.
        /// </summary>
        internal void __BB_OBFUSCATOR_AAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ExplanationOfPerks);
            B.__BB_OBFUSCATOR_ABBAAB(Singleton<Production>.Instance.selectedCar);
        }

        /// <summary>
        /// The label here is filled from Production rather than GetHumanizedCarType. The upgrade
        /// rows follow the same price-then-delegate pattern.
        /// </summary>
        internal void __BB_OBFUSCATOR_AABB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("k").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("key"), "Sprawdź czy jesteś połączony z internetem.", Singleton<Production>.Instance.__BB_OBFUSCATOR_BBBAAAB(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("1.2.840.113549.1.1.1").gameObject;
            // Car-value upgrades go straight to AddCarValueLevel.
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.AddCarValueLevel);
            B.__BB_OBFUSCATOR_BABAB(d, this.A.carValueLevel, "sect163r2", "Animations/Smoke", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("Number of rounds must be even").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BAAAAB);
            B.__BB_OBFUSCATOR_BABAB(i, this.A.projectDevelopmentLevel, "no_certificate", "rm", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("Long").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AAAAAAB);
            B.__BB_OBFUSCATOR_BABAB(r, this.A.carConstructionTimeLevel, "away", "PurchaseEvent", q, u);
            A.transform.Find("error").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_BABAB));
        }

        /// <summary>
        /// Row builder like the others. The label text is the translated key, a literal, and a
        /// Production-supplied value joined with no separator.
        /// </summary>
        internal void __BB_OBFUSCATOR_AABBAB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("Więcej fanów").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("right"), "Zrób prestiż x razy", Singleton<Production>.Instance.__BB_OBFUSCATOR_ABABAAB(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("SHA-512withRSAandMGF1").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_ABBAB);
            B.__BB_OBFUSCATOR_BAABB(d, this.A.carValueLevel, "Konserwator", "subassemblies", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find(".4").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BABBB);
            B.__BB_OBFUSCATOR_AAABBB(i, this.A.projectDevelopmentLevel, "Terms and Conditions", "Application data cannot be sent until the handshake is complete!", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("Kurdish").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AABAAB);
            B.__BB_OBFUSCATOR_BABAB(r, this.A.carConstructionTimeLevel, "settings", "connect_error", q, u);
            A.transform.Find("com/google/android/gms/games/Games").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_BABAB));
        }

        internal void __BB_OBFUSCATOR_BBBABB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABABAAB(Panel.Ranking);
            B.__BB_OBFUSCATOR_AAAAAB(true);
        }

        /// <summary>
        /// The click listener is added each time this runs, on the named child's Button.
        /// </summary>
        internal void __BB_OBFUSCATOR_ABBABB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("iloscWyprodukowanychSamochodow").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("Daily login/Panel container"), "'hashCipher' and 'mainCipher' must be the same algorithm", Singleton<Production>.Instance.GetHumanizedCarType(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("c39c6c3b3a36d7701b9c71a1f5804ae5d0003f4").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_ABAABB);
            B.__BB_OBFUSCATOR_BABABB(d, this.A.carValueLevel, "SnapshotManager#FetchAllCallback", "5AC635D8AA3A93E7B3EBBD55769886BC651D06B0CC53B0F63BCE3C3E27D2604B", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("03FFFFFFFFFFFFFFFFFFFDF64DE1151ADBB78F10A7").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BAAAAB);
            B.__BB_OBFUSCATOR_AAABBB(i, this.A.projectDevelopmentLevel, "ReachedStorehouse", "DESEDEMAC64WITHISO7816-4PADDING", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("SHA-512withDSA").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AAAAAAB);
            B.UpgradeOfCarValue(r, this.A.carConstructionTimeLevel, "sect113r1", "SHA-224withECDSA", q, u);
            A.transform.Find("SHA-384withDSA").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_BBAABB));
        }

#endif
        /// <summary>
        /// Closes the UpgradesOfCar panel and shows the all-cars view hidden. This is the back path
        /// out of the upgrade screen.
        /// </summary>
        internal void bjc()
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.UpgradesOfCar);
            B.ShowAllCarsPanel(false);
        }

#if BB_OBFUSCATOR_DECOYS
        internal void __BB_OBFUSCATOR_AAABAB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BAAABB(Panel.Tasks);
            B.__BB_OBFUSCATOR_ABABB(true);
        }

        /// <summary>
        /// The label is built from three parts in order: the translated text, "x", and a value from
        /// Production for this car.
        /// </summary>
        internal void __BB_OBFUSCATOR_BABAAB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("Frame/Time").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("00F50B028E4D696E676875615175290472783FB1"), "x", Singleton<Production>.Instance.__BB_OBFUSCATOR_ABAAAAB(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("illegal object in GetInstance: ").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.AddCarValueLevel);
            B.__BB_OBFUSCATOR_BAABB(d, this.A.carValueLevel, "English/Jamaica", "Russian/Republic of Moldova", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("DER length more than 4 bytes: ").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BAABAAB);
            B.__BB_OBFUSCATOR_BABAB(i, this.A.projectDevelopmentLevel, "access_denied", "com/google/android/gms/common/ConnectionResult", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("\n").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AAAAAAB);
            B.__BB_OBFUSCATOR_ABBAB(r, this.A.carConstructionTimeLevel, "{0}:{1}:{2}:{3}:{4}:{5}", "3", q, u);
            A.transform.Find("num").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_ABAABB));
        }

        internal void __BB_OBFUSCATOR_AAABB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBAABB(Panel.CarsList);
            B.ShowAllCarsPanel(false);
        }

#endif
        /// <summary>
        /// All three rows here use UpgradeOfCarValue. The build-time row binds
        /// AddCarConstructionTimeLevel, so each row's delegate must match its level field.
        /// </summary>
        internal void __BB_OBFUSCATOR_AAAABB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("MD5").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("value invalid for SecP384R1FieldElement"), "DESEDEMAC", Singleton<Production>.Instance.GetHumanizedCarType(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("mu must be 1 or -1").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.AddCarValueLevel);
            B.UpgradeOfCarValue(d, this.A.carValueLevel, "03375D4CE24FDE434489DE8746E71786015009E66E38A926DD", "0s", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("t").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.AddProjectDevelopmentLevel);
            B.UpgradeOfCarValue(i, this.A.projectDevelopmentLevel, "GraphicString(", "QuickGame: Setting MinPlayersToStart = ", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("DSA").gameObject;
            // The delegate must add to the same level that priced this row (q). Otherwise the
            // shown price and the applied upgrade diverge.
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.AddCarConstructionTimeLevel);
            B.UpgradeOfCarValue(r, this.A.carConstructionTimeLevel, "certificate_unobtainable", "1.3.6.1.5.5.7.1.12", q, u);
            A.transform.Find("ANA Music: load(\"").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(bjc));
        }

#if BB_OBFUSCATOR_DECOYS
        internal void __BB_OBFUSCATOR_ABAABB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABBBBB(Panel.OpenCrate);
            B.__BB_OBFUSCATOR_ABABB(false);
        }

        internal void __BB_OBFUSCATOR_BAAAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABABAAB(Panel.AddProjectDevelopment);
            B.__BB_OBFUSCATOR_BBAAB(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_BBBB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBAABB(Panel.FinishWork);
            B.__BB_OBFUSCATOR_BBAABB(false);
        }

        internal void __BB_OBFUSCATOR_BABABB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BAABBAB(Panel.AddProjectDevelopmentResult);
            B.__BB_OBFUSCATOR_BBAB(false);
        }

        internal void __BB_OBFUSCATOR_BABBB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BAAABB(Panel.LeaveCompanyResult);
            B.__BB_OBFUSCATOR_BBAB(true);
        }

#endif
        /// <summary>
        /// Closes UpgradesOfCar and then reopens the upgrade view for the selected car. This
        /// redraws it with the current levels and prices.
        /// </summary>
        internal void bjd(GameObject A)
        {
            // The panel must be closed before ShowUpgradesOfCarPanel runs, so the redraw starts
            // from the closed state.
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.UpgradesOfCar);
            B.ShowUpgradesOfCarPanel(Singleton<Production>.Instance.selectedCar);
        }

#if BB_OBFUSCATOR_DECOYS
        internal void __BB_OBFUSCATOR_ABBBB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABBBBB(Panel.ConfirmSendingCaravanResult);
            B.__BB_OBFUSCATOR_ABBAAB(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_ABABB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("Crashlytics").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("must have a block size of "), "Roe", Singleton<Production>.Instance.__BB_OBFUSCATOR_BBBAAAB(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("Upgrade time").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_ABBAB);
            B.__BB_OBFUSCATOR_AABB(d, this.A.carValueLevel, "No Exception", "2.5.29.23", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("1A827EF00DD6FC0E234CAF046C6A5D8A85395B236CC4AD2CF32A0CADBDC9DDF620B0EB9906D0957F6C6FEACD615468DF104DE296CD8F").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BBBAB);
            B.__BB_OBFUSCATOR_BAABB(i, this.A.projectDevelopmentLevel, "()F", "registered", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("setLooping").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AABAAB);
            B.__BB_OBFUSCATOR_AAABBB(r, this.A.carConstructionTimeLevel, "/", "MessageFactory", q, u);
            A.transform.Find("Pong received.").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_BABAB));
        }

        /// <summary>
        /// Changes the UpgradeConfirmation panel, then redraws the upgrade view. Prices shown after
        /// a confirmed upgrade are recomputed there.
        /// </summary>
        internal void __BB_OBFUSCATOR_BBBBB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBAABB(Panel.UpgradeConfirmation);
            B.ShowUpgradesOfCarPanel(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_AABABB(GameObject A)
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.SelectTask);
            B.__BB_OBFUSCATOR_BBAAB(Singleton<Production>.Instance.selectedCar);
        }

        /// <summary>
        /// Leaving car details shows the all-cars view with true, the opposite of the false passed
        /// when the upgrade panel closes.
        /// </summary>
        internal void __BB_OBFUSCATOR_BABB()
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CarDetails);
            B.ShowAllCarsPanel(true);
        }

        internal void __BB_OBFUSCATOR_BAAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBAABB(Panel.Tasks);
            B.ShowUpgradesOfCarPanel(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_BBB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BBAABB(Panel.CarProduction);
            B.__BB_OBFUSCATOR_BABBB(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_BBAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABBBBB(Panel.ChooseSendingCaravanResumeType);
            B.ShowUpgradesOfCarPanel(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_BABBAB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABABAAB(Panel.PushTasksGo);
            B.__BB_OBFUSCATOR_BBAB(true);
        }

        internal void __BB_OBFUSCATOR_AAAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BAABBAB(Panel.WaitingForNewTask);
            B.__BB_OBFUSCATOR_BBAAB(Singleton<Production>.Instance.selectedCar);
        }

        internal void __BB_OBFUSCATOR_BBBAB()
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_BAABBAB(Panel.LeaveCompany);
            B.ShowAllCarsPanel(true);
        }

        internal void __BB_OBFUSCATOR_BAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.__BB_OBFUSCATOR_ABABAAB(Panel.MerchantDeny);
            B.__BB_OBFUSCATOR_BBBAAB(Singleton<Production>.Instance.selectedCar);
        }

        /// <summary>
        /// The selected car must be non-null for the level reads below. this.A is assigned to the
        /// selection unchecked.
        /// </summary>
        internal void __BB_OBFUSCATOR_BBAAB(GameObject A)
        {
            Singleton<Production>.Instance.selectedCar = this.A;
            CarInformation a = Singleton<Production>.Instance.selectedCar;
            A.transform.Find("Gray").GetComponent<TextMeshProUGUI>().text = string.Concat(LocalizationManager.GetTextTranslation("Replace tasks"), " not initialised", Singleton<Production>.Instance.GetHumanizedCarType(this.A));
            long b = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carValueLevel);
            GameObject d = A.transform.Find("Event '{0}' has different type: {1}").gameObject;
            ProductionPanel.AddLevelDelegate e = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BBABAB);
            B.UpgradeOfCarValue(d, this.A.carValueLevel, "v", "Cecha pracownika oznacza jego mocne strony. Weź je pod uwagę przeglądając listę kandydatów.", b, e);
            long g = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.projectDevelopmentLevel);
            GameObject i = A.transform.Find("DateOfBirth").gameObject;
            ProductionPanel.AddLevelDelegate l = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_BBBAB);
            B.__BB_OBFUSCATOR_BAABB(i, this.A.projectDevelopmentLevel, "action", ")", g, l);
            long q = Singleton<Production>.Instance.GetPriceOfUpgrade(a, a.carConstructionTimeLevel);
            GameObject r = A.transform.Find("SHA-256withECDSA").gameObject;
            ProductionPanel.AddLevelDelegate u = new ProductionPanel.AddLevelDelegate(Singleton<Production>.Instance.__BB_OBFUSCATOR_AABAAB);
            B.__BB_OBFUSCATOR_AABB(r, this.A.carConstructionTimeLevel, "proxy-authenticate", "Kraj", q, u);
            A.transform.Find("/companies/").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(__BB_OBFUSCATOR_AAABB));
        }

        /// <summary>
        /// Closes the Merchant panel if open, then refreshes the selected car's view. The
        /// GameObject argument is unused.
        /// </summary>
        internal void __BB_OBFUSCATOR_BBABAB(GameObject A)
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Merchant);
            B.__BB_OBFUSCATOR_ABBAAB(Singleton<Production>.Instance.selectedCar);
        }
#endif
    }
}
