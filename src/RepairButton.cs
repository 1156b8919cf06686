/*
 * Counts clicks on a repair button and, once the count reaches Hits, hides the button and repairs
 * the linked stand. Clicks come from OnClick or from Update, which repeats them every two seconds
 * while auto-clicking is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class RepairButton : MonoBehaviour
{
	public Stand stand;

	public int Hits;

	private int _hits;

	private Button _button;

	private bool _autoclick;

	private float _timeLastClick;

	private Button butto
	{
		get
		{
			if (this._button == null)
			{
				this._button = base.GetComponent<Button>();
			}
			return this._button;
		}
	}

	public void RozpocznijProbowacNaprawiac()
	{
		this._autoclick = true;
	}

	public void ZatrzymajProbeNaprawy()
	{
		this._autoclick = false;
	}

	private void Update()
	{
		// _timeLastClick starts at zero, so the first automatic click waits until level time
		// passes two seconds.
		if (this._autoclick && this._timeLastClick + 2f < Time.timeSinceLevelLoad)
		{
			this.OnClick();
			this._timeLastClick = Time.timeSinceLevelLoad;
		}
	}

	public void Hide()
	{
		// Only hiding an active button resets the count, and ShowStill keeps any hits already
		// counted.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		base.gameObject.SetActive(false);
		this._hits = 0;
	}

	public void ShowStill()
	{
		base.gameObject.SetActive(true);
	}

	private void changeButtonOpacityTo(float value)
	{
		ColorBlock colors = this.butto.colors;
		Color normalColor = colors.normalColor;
		Color highlightedColor = colors.highlightedColor;
		normalColor.a = value;
		highlightedColor.a = value;
		colors.normalColor = normalColor;
		colors.highlightedColor = highlightedColor;
		this.butto.colors = colors;
	}

	public void OnClick()
	{
		this._hits++;
		Singleton<Tutorial>.Instance.TryToHide(TutorialStep.RepairOfStand);
		// With Hits at 3, the third click repairs, and Hide sets the count back to zero.
		if (this._hits >= this.Hits)
		{
			this.Hide();
			this.stand.Repair();
		}
	}
}
