/*
 * Shows one stand's state on screen. Stand calls these setters to pass balance, price and timing
 * text and to trigger notifications, and it uses the spending-money label for its own iTween
 * animation. The methods read back through the stand link to check the data's available, completed
 * and buying values, so stand must be assigned before they run. Money flights use DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
public class StandUI : MonoBehaviour {

	public string jobToken;

	public Stand stand;

	public GameObject canvas;

	public GameObject adsConfirmationPanelPrefab;

	public GameObject discountPanelObject;

	#region balance

	public Animator balanceChanging;

	public Sprite abstractSprite;

	public RectTransform moneyFlyingBack;

	public RectTransform moneyFlyingTo;

	#endregion

	#region notification

	public TextMeshProUGUI flashNotificationBarText;

	public TextMeshProUGUI flashNotificationBarBonusText;

	public TextMeshProUGUI spendingMoneyAnimationText;
  

	public GameObject discount;

	public GameObject discountBadge;

	#endregion

	private bool flagBuying = false;

	public void ShowFlashNotification(double amount, bool isBonus = false, int multiplier = 1){
		// Deactivating and reactivating the chosen label lets anything bound to its activation run
		// again. For example, amount 1500 with multiplier 3 reads "+", then the short-money form,
		// then " x3"; a multiplier of 1 or less adds no suffix.
		TextMeshProUGUI text = this.flashNotificationBarBonusText;
		if (!isBonus) {
			text = this.flashNotificationBarText;
		}
		text.gameObject.SetActive (false);
		text.text = "+" + amount.ToShortMoney () + (multiplier > 1 ? " x"+multiplier.ToString():"") ;
		text.gameObject.SetActive (true);
	}

	public void SetBalanceText(string balance, bool animated){
		// If income is above zero or the call is not animated, both money markers are hidden at
		// zero scale; otherwise one marker scales up in 0.1 s, flies from the flash text to
		// moneyFlyingTo in 0.75 s, and then both are hidden again.
		if (this.stand.data.available > 0 || !animated) {
            
            moneyFlyingBack.localScale = Vector3.zero;
            moneyFlyingTo.localScale = Vector3.zero;
        } else {
            
            var duration = .1f;
            moneyFlyingBack.transform.position = flashNotificationBarText.transform.position;
            moneyFlyingBack.DOScale(Vector3.one, duration);
            moneyFlyingBack.DOMove(moneyFlyingTo.transform.position, .75f).OnComplete(() => {
                moneyFlyingBack.localScale = Vector3.zero;
                moneyFlyingTo.localScale = Vector3.zero;
            });
        }
	}

	public void SetFinishProductionTimeText(string a)
    {
		if (!this.stand.data.completed) {
			a = this.stand.data.formattedBuyPrice;
		}
	}

	public void StartBuying(){
		if (!this.stand.data.buying) {
			Debug.Log("buy");
		}
	}

	public bool IsDiscount(){
		return false;
	}

	public void SetCalendarBuyingPriceText(string formattedBuyPrice)
	{
		// ShowFlashNotification writes non-bonus amounts to this same label, so whichever call
		// runs last is what is shown.
		this.flashNotificationBarText.text = formattedBuyPrice;
	}

	public void EscapeFromAds()
	{
	}

	public void StandTap()
	{
	}

	public void AnimateProductionSign()
	{
	}

	public void ShowProductionSignAnimation()
	{
	}

	public void ScaleChangingAnimationCallback(GameObject gameObject)
	{
		var textMesh = gameObject.GetComponent<TextMesh> ();
		var color = new Color (textMesh.color.r, textMesh.color.g, textMesh.color.b, textMesh.color.a) * 1000f;
	}

	public void ShowFlashBarNotification()
	{
	}
}
