/*
 * Keeps the top bar's labels in step with the Player singleton. Money, crystals, fans and prestige
 * are rebuilt as text from current values on Start and whenever callers invoke the update methods.
 * The shift icon shows a sun, sun-with-cloud or moon sprite; after the first call it cross-fades
 * from the old icon to the new one over 1.5 seconds.
 */
using System;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TopBar : Singleton<TopBar>
{
	public TextMeshProUGUI money;

	public TextMeshProUGUI crystals;

	public TextMeshProUGUI fans;

	public TextMeshProUGUI prestige;

	public Image shift;

	public Text date;

	public Sprite sun;

	public Sprite sunWithCloud;

	public Sprite moon;

	private Image oldShift;

	public void UpdateTopBar()
	{
		this.UpdateMoney();
		this.UpdateCrystals();
		this.UpdateFans();
		this.UpdatePrestige();
	}

	public void UpdateMoney()
	{
		// The minus sign comes from the hasNegativeAmountOfMoney flag, not from the value passed
		// to GetDisplayedAmount.
		this.money.text = Sprites.moneySprite + " " + ((!Singleton<Player>.Instance.hasNegativeAmountOfMoney) ? string.Empty : "-") + DisplayedAmount.GetDisplayedAmount(Singleton<Player>.Instance.money);
	}

	public void UpdateCrystals()
	{
		this.crystals.text = Sprites.crystalsSprite + " " + DisplayedAmount.GetDisplayedAmount(Singleton<Player>.Instance.crystals);
	}

	public void UpdateFans()
	{
		this.fans.text = Sprites.fansSprite + " " + DisplayedAmount.GetDisplayedAmount(Singleton<Player>.Instance.fans);
	}

	public void UpdatePrestige()
	{
		this.prestige.text = LocalizationManager.GetTextTranslation("Prestiż") + ": " + Singleton<Player>.Instance.GetPrestige().ToString();
	}

	public void UpdateShift()
	{
		// The first call only reveals the icon, with no fade; later calls clone the current icon
		// before its sprite is replaced below.
		if (!this.shift.enabled)
		{
			this.shift.enabled = true;
		}
		else
		{
			this.ChangeShiftAnimation();
			// A fully transparent start lets the tween fade the new sprite in while the clone
			// fades out.
			this.shift.color = new Color(1f, 1f, 1f, 0f);
			Singleton<Tutorial>.Instance.TryToShow(TutorialStep.Shift, delegate
			{
				Singleton<Tutorial>.Instance.StartOrStopShiftAnimation(true);
			}, 0f);
		}
		if (Singleton<ProductionController>.Instance.shift == Shift.Dayshift)
		{
			this.shift.sprite = this.sun;
		}
		else if (Singleton<ProductionController>.Instance.shift == Shift.Eveningshift)
		{
			this.shift.sprite = this.sunWithCloud;
		}
		else
		{
			this.shift.sprite = this.moon;
		}
	}

	/// <summary>
	/// iTween calls this by name with a value running from 0 to 1; at 0.25 the new icon is 25%
	/// opaque and the old one 75%.
	/// </summary>
	private void UpdateShiftSprites(float value)
	{
		this.shift.color = new Color(1f, 1f, 1f, value);
		this.oldShift.color = new Color(1f, 1f, 1f, 1f - value);
	}

	private void ChangeShiftAnimation()
	{
		this.oldShift = UnityEngine.Object.Instantiate<GameObject>(this.shift.gameObject, this.shift.transform.parent).GetComponent<Image>();
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			0f,
			"to",
			1f,
			"time",
			1.5f,
			"onupdate",
			"UpdateShiftSprites",
			"oncomplete",
			"DestroyShiftSprite"
		}));
	}

	private void DestroyShiftSprite()
	{
		UnityEngine.Object.Destroy(this.oldShift.gameObject);
	}

	public void UpdateDateTime(DateTime dateTime)
	{
		// Only minutes are padded, so 9:05 shows as "9:05", with the culture's short date on the
		// next line.
		this.date.text = string.Concat(new string[]
		{
			dateTime.Hour.ToString(),
			":",
			dateTime.Minute.ToString().PadLeft(2, '0'),
			"\n",
			dateTime.ToShortDateString()
		});
	}

	private void Start()
	{
		this.UpdateTopBar();
	}
}
