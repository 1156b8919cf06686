/*
 * Shows the offline-earnings panel. ShowPanel opens it through PanelManager, and the creation
 * callback fills an animated offline-time display, registers three amount rows (gross sales,
 * wages, net total) and wires the buttons in a disabled state. SetIncomeAndWorkerWages must come
 * afterwards: it turns each row's value into three target digits plus a suffix and dot, keyed by
 * the row's object path. Digit coroutines spin random numbers until they may settle on their
 * stored digit, and the last one to settle unlocks the take buttons. With zero income, close
 * buttons replace the take buttons after one second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class OfflineIncomePanel : Singleton<OfflineIncomePanel>
{
    #region Parameters
    
    private GameObject mainPanel;
    private GameObject timePanel;
    private Button takeButton;
    private Button takeX2Button;
    /// <summary>
    /// Offline duration passed to ShowPanel and read later by SetOfflineTime.
    /// </summary>
    private int seconds;
    /// <summary>
    /// Net income credited on take; the sales row shows this plus workersWage.
    /// </summary>
    private ulong amount;
    private ulong workersWage;
    /// <summary>
    /// Index into dots and suffixes, advanced once per AddAnimatedDigits call, so rows must be
    /// added in the same order SetAmounts registered them: sales, wages, total.
    /// </summary>
    private int dotCounter;
    /// <summary>
    /// Tick length in seconds of every digit animation step, also subtracted from each digit's
    /// remaining delay.
    /// </summary>
    private float time = 0.05f;
    /// <summary>
    /// Close buttons that OnNoIncome reveals.
    /// </summary>
    private List<Button> buttons = new List<Button>();
    private List<GameObject> dots = new List<GameObject>();
    private List<GameObject> suffixes = new List<GameObject>();
    /// <summary>
    /// Set once the first amount digit's delay runs out; later suffix and dot updates then apply
    /// with no delay.
    /// </summary>
    private bool enableFastAnimation;
    /// <summary>
    /// Set on zero income; ends every digit loop at once.
    /// </summary>
    private bool contentEnabled;
    private const string salesIncomeKey = "Earnings from sales container";
    private const string workerWagesKey = "Employee remuneration container";
    private const string totalEarningsKey = "In total container";
    private const float startTimeAnimationsValue = 1.25f;
    /// <summary>
    /// Maps "row/Amount container/Amount n" paths to the digit that slot must finally show;
    /// AnimateDigit removes entries as they settle.
    /// </summary>
    private Dictionary<string, char> allAnimatedDigits = new Dictionary<string, char>();
    #endregion

    #region Methods
    
    #region User interface events
    
    /// <summary>
    /// The x2 path only requests an ad and credits in its callback, but the manager and task
    /// notifications below run right away for both paths.
    /// </summary>
    private void Take(bool doubleIncome)
    {
        if (doubleIncome)
        {
            Ads.Instance.ShowAd(OnDoubleIncomeTaken, true);
        }
        else
        {
            Player.AddMoney(amount);
            
            PanelManager.Instance.TryToClosePanel(Panel.OfflineIncome);
        }
        
        OfflineIncomeManager.Instance.OnIncomePanelWasClosed();
        Tasks.Instance.OnStart();
    }

    private void OnDoubleIncomeTaken()
    {
        Player.AddMoney(amount * 2);
        
        PanelManager.Instance.TryToClosePanel(Panel.OfflineIncome);
        AnalyticsEvents.EventsManagerMethods.OnOfflineIncomeTakex2ButtonWasClicked();
    }

    #endregion
    
    #region User interface update
    
    /// <summary>
    /// Expects exactly six characters, written in pairs to the three two-digit boxes, left to
    /// right.
    /// </summary>
    private void UpdateTimeContainer(string time)
    {
        timePanel.transform.Find("Hour 1/Text").GetComponent<TextMeshProUGUI>().text = time[0].ToString();
        timePanel.transform.Find("Hour 2/Text").GetComponent<TextMeshProUGUI>().text = time[1].ToString();
        timePanel.transform.Find("Minute 1/Text").GetComponent<TextMeshProUGUI>().text = time[2].ToString();
        timePanel.transform.Find("Minute 2/Text").GetComponent<TextMeshProUGUI>().text = time[3].ToString();
        timePanel.transform.Find("Second 1/Text").GetComponent<TextMeshProUGUI>().text = time[4].ToString();
        timePanel.transform.Find("Second 2/Text").GetComponent<TextMeshProUGUI>().text = time[5].ToString();
    }
    
    public void ShowPanel(int seconds)
    {
        this.seconds = seconds;

        PanelManager.Instance.ShowPanel(gameObject, "Przychód offline", Background.Large, Panel.OfflineIncome,
            false, null, OnPanelCreated, null, null, null, null, false, false);

        Button closeButton = PanelManager.Instance.GetCloseButton(Panel.OfflineIncome);
        
        // Keeps this close button hidden and lists it so OnNoIncome can show it again.
        closeButton.gameObject.SetActive(false);
        
        buttons.Add(closeButton);
    }

    private void OnPanelCreated(GameObject newMainPanel)
    {
        SetOfflineTime(newMainPanel);
        Singleton<RawMaterials>.Instance.ShowBoxes(newMainPanel.GetComponent<OfflineIncomePanelUI>().boxes);
        SetAmounts();
        UpdateButtons();
    }

    private void SetOfflineTime(GameObject newMainPanel)
    {
        TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
        
        mainPanel = newMainPanel.transform.Find("Container").gameObject;

        GameObject offlineTimePanel = mainPanel.transform.Find("Offline time container").gameObject;

        timePanel = offlineTimePanel.transform.Find("Time container").gameObject;

        // Up to 99 hours shows HHMMSS with days folded into hours, e.g. 90000 s is 25 h and gives
        // "250000".
        if (timeSpan.TotalHours < 100)
        {
            string hour = Convert.ToInt32(timeSpan.Hours + timeSpan.Days * 24).ToString("D2");
            string minute = timeSpan.Minutes.ToString("D2");
            string seconds = timeSpan.Seconds.ToString("D2");

            UpdateTimeContainer(hour + minute + seconds);
        }
        else if (timeSpan.TotalDays < 100)
        {
            string day = timeSpan.Days.ToString("D2");
            string hour = timeSpan.Hours.ToString("D2");
            string minute = timeSpan.Minutes.ToString("D2");

            UpdateTimeContainer(day + hour + minute);

            timePanel.transform.Find("HH").GetComponent<TextMeshProUGUI>().text = "DD";
            timePanel.transform.Find("MM").GetComponent<TextMeshProUGUI>().text = "HH";
            timePanel.transform.Find("SS").GetComponent<TextMeshProUGUI>().text = "MM";
        }
        else
        {
            int months = 0;

            // Counts 30-day months, stopping when 30 or fewer days remain: 150 days gives 4 months
            // and 30 days, shown as "043000".
            while (timeSpan.TotalDays > 30)
            {
                months += 1;

                timeSpan = timeSpan.Subtract(new TimeSpan(30 * 24, 0, 0));
            }

            if (months < 100)
            {
                string month = months.ToString("D2");
                string day = timeSpan.Days.ToString("D2");
                string hour = timeSpan.Hours.ToString("D2");

                UpdateTimeContainer(month + day + hour);

                timePanel.transform.Find("HH").GetComponent<TextMeshProUGUI>().text = "MM";
                timePanel.transform.Find("MM").GetComponent<TextMeshProUGUI>().text = "DD";
                timePanel.transform.Find("SS").GetComponent<TextMeshProUGUI>().text = "HH";
            }
            else
            {
                // From 100 counted months up, the duration display is hidden entirely.
                offlineTimePanel.transform.Find("Offline time").gameObject.SetActive(false);
                
                timePanel.SetActive(false);
            }
        }

        float delay = 0.25f;

        // Only digit boxes lack their own text component (HH/MM/SS labels have one); each box
        // spins random digits for 0.25 s longer than the previous, then restores the digit written
        // above.
        foreach (Transform obj in timePanel.transform)
        {
            TextMeshProUGUI text = obj.GetComponent<TextMeshProUGUI>();

            if (text == null)
            {
                StartCoroutine(AnimateDigit(obj.transform.Find("Text").GetComponent<TextMeshProUGUI>(), delay, true));

                delay += 0.25f;
            }
        }
    }
    
    private void SetAmounts()
    {
        string container = "/Amount container";

        // Gross sales is shown as net income plus wages, matching the key filled in
        // SetIncomeAndWorkerWages.
        ulong earnings = amount + workersWage;
        float distance = 0.25f;

        GameObject salesAmount = mainPanel.transform.Find(salesIncomeKey + container).gameObject;
        SetAmount(earnings, salesAmount, startTimeAnimationsValue);
        
        GameObject workersWages = mainPanel.transform.Find(workerWagesKey + container).gameObject;
        SetAmount(workersWage, workersWages, startTimeAnimationsValue + distance);

        GameObject incomeAmount = mainPanel.transform.Find(totalEarningsKey + container).gameObject;
        SetAmount(amount, incomeAmount, startTimeAnimationsValue + distance * 2);
    }

    private void SetAmount(ulong amount, GameObject panel, float delay)
    {
        // Digits settle right to left within a row, 0.25 s apart: for the sales row, Amount 1 at
        // 1.5 s and Amount 3 at 2.0 s; each further row starts 0.25 s later.
        for (int i = 3; i > 0; i--)
        {
            TextMeshProUGUI text = panel.transform.Find("Amount "+ i +"/Text").GetComponent<TextMeshProUGUI>();
            
            StartCoroutine(AnimateDigit(text, delay + i / 4f));
        }
        
        // Row order here fixes the dots and suffixes indices consumed by
        // GetDisplayedAmountWithoutSuffix.
        dots.Add(panel.transform.Find("Dot").gameObject);
        
        suffixes.Add(panel.transform.Find("Suffix").gameObject);
    }
    
    #region Animations

    private string GetDisplayedAmountWithoutSuffix(ulong amount)
    {
        string displayedAmount = DisplayedAmount.GetDisplayedAmount(amount);

        string suffix = String.Empty;

        // Moves trailing letters into the suffix; if the formatted value were "1.5K", suffix
        // becomes "K" and "1.5" remains.
        while (Char.IsLetter(displayedAmount[displayedAmount.Length - 1]))
        {
            suffix = displayedAmount[displayedAmount.Length - 1] + suffix;

            displayedAmount = displayedAmount.Remove(displayedAmount.Length - 1);
        }

        float distance = 0.4f;

        // Suffix appears at 0.85 s, 1.25 s and 1.65 s for rows 0 to 2, and each dot 0.5 s before
        // its suffix.
        float delay = startTimeAnimationsValue + (dotCounter - 1) * distance;

        StartCoroutine(UpdateSuffix(enableFastAnimation ? 0f : delay, suffixes[dotCounter].GetComponent<TextMeshProUGUI>(), suffix));
        
        StartCoroutine(UpdateDot(enableFastAnimation ? 0f : delay - 0.5f, displayedAmount, dots[dotCounter]));
            
        dotCounter += 1;

        // The dot is shown by its own object, so "1.5" becomes "15" for the digit slots.
        if (displayedAmount.Contains("."))
        {
            displayedAmount = displayedAmount.Replace(".", String.Empty);
        }
        
        return displayedAmount;
    }
    
    private IEnumerator AnimateDigit(TextMeshProUGUI tmpText, float delay, bool startRandomAnimation = false)
    {
        string lastText = tmpText.text;
        
        // Amount digits keep spinning until their delay is spent and targets exist; time digits
        // stop on delay alone, and zero income stops both.
        while (contentEnabled == false && (delay > 0 || (startRandomAnimation == false && allAnimatedDigits.Count == 0)))
        {
            int counter = 0;

            string last = tmpText.text;

            // Retries up to six times to draw a digit different from the one shown, so each tick
            // visibly changes.
            while (last == tmpText.text && counter <= 5)
            {
                tmpText.text = Random.Range(0, 10).ToString();

                counter += 1;
            }

            delay -= time;

            if (startRandomAnimation == false && enableFastAnimation == false && delay <= 0)
            {
                enableFastAnimation = true;
            }
            
            yield return new WaitForSeconds(time);
        }
        
        if (startRandomAnimation)
        {
            tmpText.text = lastText;
        }
        else
        {
            // Rebuilds the row/container/slot path that AddAnimatedDigits used as its key.
            string name = $"{tmpText.transform.parent.parent.parent.name}/{tmpText.transform.parent.parent.name}/{tmpText.transform.parent.name}";
            
            tmpText.text = allAnimatedDigits[name].ToString();

            allAnimatedDigits.Remove(name);

            // The last digit to settle triggers the button unlock.
            if (allAnimatedDigits.Count == 0)
            {
                OnAnimationsOfDigitsAreFinished();
            }
        }
    }

    private IEnumerator UpdateSuffix(float delay, TextMeshProUGUI tmpText, string text)
    {
        yield return new WaitForSeconds(delay);

        tmpText.text = text;
    }

    private IEnumerator UpdateDot(float delay, string amount, GameObject dot)
    {
        yield return new WaitForSeconds(delay);

        if (amount.Contains("."))
        {
            dot.SetActive(true);
        }
    }

    #endregion
    
    #region Buttons

    private void OnAnimationsOfDigitsAreFinished()
    {
        // ulong income of zero leaves the take buttons locked; OnNoIncome hides them.
        if (amount > 0)
        {
            takeButton.interactable = true;
            takeX2Button.interactable = true;

            takeX2Button.gameObject.AddComponent<AdButton>();
        }
    }
    
    #endregion
    
    #endregion
    
    private void UpdateButtons()
    {
        GameObject taketButtonsContainer = mainPanel.transform.Find("Buttons container").gameObject;

        takeButton = taketButtonsContainer.transform.Find("Take").GetComponent<Button>();
        takeX2Button = taketButtonsContainer.transform.Find("Take x2").GetComponent<Button>();

        // Both take buttons stay non-interactable until every amount digit has settled.
        takeButton.onClick.AddListener(() => Take(false));
        takeButton.interactable = false;

        takeX2Button.onClick.AddListener(() => Take(true));
        takeX2Button.interactable = false;
        
        Button closeButton = taketButtonsContainer.transform.Find("Close").GetComponent<Button>();

        closeButton.onClick.AddListener(() =>
        {
            PanelManager.Instance.TryToClosePanel(Panel.OfflineIncome);
            OfflineIncomeManager.Instance.OnIncomePanelWasClosed();
            Tasks.Instance.OnStart();
        });
        
        buttons.Add(closeButton);
    }
    
    #endregion
    
    /// <summary>
    /// Sets the received amount of coins and worker wages into the custom offline income panel.
    /// </summary>
    /// <param name="amount">Amount given for selling containers.</param>
    /// <param name="workerWages">Money that has to be paid for employees while selling containers.</param>
    public void SetIncomeAndWorkerWages(ulong amount, ulong workerWages)
    {
        // ulong cannot be negative, so this only catches zero, which also zeroes the wages shown.
        if (amount <= 0)
        {
            amount = 0;

            workerWages = 0;
            
            StartCoroutine(OnNoIncome(1f));
        }
        
        this.amount = amount;
        
        workersWage = workerWages;

        // Called in the same row order as SetAmounts, since each call consumes the next dot and
        // suffix.
        AddAnimatedDigits(salesIncomeKey, amount + workerWages);
        AddAnimatedDigits(workerWagesKey, workerWages);
        AddAnimatedDigits(totalEarningsKey, amount);
    }

    #region User interface update

    private void AddAnimatedDigits(string container, ulong amount)
    {
        string displayedAmount = GetDisplayedAmountWithoutSuffix(amount);

        // Left-pads to three slots: "15" becomes "015", giving Amount 1 '0', Amount 2 '1' and
        // Amount 3 '5'.
        while (displayedAmount.Length < 3)
        {
            displayedAmount = "0" + displayedAmount;
        }
        
        int counter = 0;
        
        foreach (char digit in displayedAmount)
        {
            counter += 1;
                
            allAnimatedDigits.Add(container + "/Amount container/" + "Amount " + counter, digit);
        }
    }
    
    #endregion

    #region Coroutines

    private IEnumerator OnNoIncome(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Ends any digit animation still running before the buttons swap.
        contentEnabled = true;

        takeButton.gameObject.SetActive(false);
        takeX2Button.gameObject.SetActive(false);

        foreach (Button button in buttons)
        {
            button.gameObject.SetActive(true);
        }
    }
    
    #endregion
}
