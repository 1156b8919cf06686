/*
 * Shows a redeem-code panel through PanelManager and, in its setup callback, looks up the input
 * field, confirm button and two labels and wires their handlers. Entering the matching code grants
 * a fixed crystal reward and swaps the prompt for a reward message. RedeemCodeData, loaded from
 * Player in Start, records whether the reward was collected and is saved back after redemption.
 * Start must have run before a correct code is confirmed, because OnCodeIsCorrect writes to that
 * data.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RedeemCodeData
{
    public bool rewardWasCollected;
}

public class RedeemCode : Singleton<RedeemCode>
{
    private TextMeshProUGUI _information;
    private InputField _codeInput;
    private Button _confirm;
    private TextMeshProUGUI _youHaveReceivedCrystals;

    private const int CrystalsRewardAmount = 1000;
    private const string PersonaliseGiftCode = "PGA2018";
    private bool _showWrongCodeMessage;

    private RedeemCodeData _redeemCodeData;
    private bool _isCodeAvailable = true;

    public void ShowPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject,
            string.Empty,
            Background.SmallRectangular,
            Panel.RedeemCode,
            false,
            null,
            panel =>
            {
                _information = panel.transform.Find("Enter code").GetComponent<TextMeshProUGUI>();
                _codeInput = panel.transform.Find("InputField").GetComponent<InputField>();

                // Once a wrong-code message has been shown, finishing an edit clears it; the flag
                // is never reset, so every later edit also clears the text.
                _codeInput.onEndEdit.AddListener(value =>
                {
                    if (_showWrongCodeMessage)
                    {
                        _information.text = string.Empty;
                    }
                });

                _confirm = panel.transform.Find("Confirm").GetComponent<Button>();

                _confirm.onClick.AddListener(() =>
                {
                    // The comparison is exact and case-sensitive, with no trimming of spaces.
                    if (_codeInput.text.Equals(PersonaliseGiftCode))
                    {
                        OnCodeIsCorrect();
                    }
                    else
                    {
                        _showWrongCodeMessage = true;
                        _information.text = LocalizationManager.GetTextTranslation("Kod jest nieprawidłowy") + ".";
                        _information.color = Color.red;
                    }
                });

                _youHaveReceivedCrystals =
                    panel.transform.Find("You have received crystals").GetComponent<TextMeshProUGUI>();
            });
    }

    private void Start()
    {
        _redeemCodeData = Player.Instance.redeemCodeData;
    }

    public bool CanRewardBeCollected()
    {
        // _isCodeAvailable is never changed in this class, so here only the saved flag decides.
        return !_redeemCodeData.rewardWasCollected && _isCodeAvailable;
    }

    private void OnCodeIsCorrect()
    {
        Player.AddCrystals(CrystalsRewardAmount, AnalyticsEvents.SourceOfCrystalEarnings.RedeemCode);

        _information.gameObject.SetActive(false);
        _youHaveReceivedCrystals.gameObject.SetActive(true);
        // The /1/ placeholder in the translated text becomes a line break followed by the amount
        // formatted with spaces.
        _youHaveReceivedCrystals.text = LocalizationManager.GetTextTranslation("Otrzymałeś /1/ kryształów")
            .Replace("/1/", "\n" + DisplayedAmount.GetDisplayedAmountWithSpaces(CrystalsRewardAmount));
        _codeInput.gameObject.SetActive(false);
        _confirm.gameObject.SetActive(false);

        Sounds.Instance.PlaySound(SoundName.CongratulationsAndAchievement);

        // Once this flag is set and passed to SaveRedeemCode, CanRewardBeCollected returns false.
        _redeemCodeData.rewardWasCollected = true;
        Player.Instance.SaveRedeemCode(_redeemCodeData);
        BuyingCrystalsPanel.Instance.OnCodeRewardCannotBeCollected();
    }
}
