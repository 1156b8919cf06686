using UnityEngine;
using System.Collections;

public class DefaultPowerup : Powerup {

	private bool isShowing = false;
	private bool activatedByPlayer = false;

	protected override float RandomizeTimeout()
	{
		// A bought chance of the plane (in percent) or of the gnome makes it come that much more often.
		return (PowerupsController.isTestingMode ? PowerupsController.GetRandomTestingTimeout() : Random.Range(frequencyMin, frequencyMax))
			/ (this is PlanePowerup ? 1f + Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.SuperPlaneChances) / 100f : this is GnomePowerup ? Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.Gnome) : 1f);
	}

	protected override void OnHidden()
	{
	}

	protected override void OnActivateBonus()
	{
	}

    protected override void LoadAnimation()
    {
		// Unloading first keeps repeated loads from stacking animation instances.
		UnloadAnimation();
		powerupObject = (GameObject)Instantiate(Resources.Load("Animations/" + powerupName), transform);
	}

    protected override void UnloadAnimation()
    {
		Destroy(powerupObject);
	}

    protected override void Show()
    {
		this.LoadAnimation();
		this.SetRandomPosition();
		this.isShowing = true;
		this.hideRoutine = WaitToHide();
		StartCoroutine(this.hideRoutine);
		if (this is PlanePowerup) {
			Sounds.Instance.PlaySound(SoundName.PlanePowerUp);
		} else if (this is GnomePowerup) {
			Sounds.Instance.PlaySound(SoundName.GnomePowerup);
		}
	}

    protected override void Hide()
    {
		this.isShowing = false;
		// This cancels the pending timeout when hidden by a click.
		StopCoroutine(this.hideRoutine);
		this.UnloadAnimation();
		this.gameObject.transform.position = PowerupsController.initialPosition;
		this.gameObject.SetActive(false);
		OnHidden();
		this.activatedByPlayer = false;
	}

	protected override IEnumerator WaitToHide()
    {
		yield return new WaitForSeconds(displayDuration);
		Hide();
		// Only the timeout path raises "powerupHidden"; a click hides without announcing.
		PrepareNext();
	}

	protected override IEnumerator WaitToShow()
    {
		float a = RandomizeTimeout();
		yield return new WaitForSeconds(a);
		Show();
	}

	protected override void SetRandomPosition()
    {
		int basesFreeBuildingAreasCount = spawnPoints.Count;
		// The int overload excludes the upper bound, so a is always a valid index; an empty spawnPoints
		// fails on the indexer.
		int a = Random.Range(0, basesFreeBuildingAreasCount);
        Transform bfaItem = spawnPoints[a];
        // While the assistant is visible, a RoePowerup rerolls instead of taking the first spot, unless it is the only one.
        if (Tutorial.Instance.assistantIsVisible && this is RoePowerup && a == 0 && basesFreeBuildingAreasCount > 1) {
			SetRandomPosition();
		} else {
            transform.position = bfaItem.position;
		}
	}

	protected override void OnAboutToHide()
    {
		Hide();
	}

	protected override void PrepareNext()
    {
		EventManager.TriggerEvent("powerupHidden", powerupName);
	}

	public override void Prepare()
    {
		showRoutine = WaitToShow();
		// The object must be active first, since Unity cannot start a coroutine on an inactive
		// object.
		gameObject.SetActive(true);
		StartCoroutine(showRoutine);
	}

	public void OnPowerupClick()
    {
        // This ignores clicks while hidden and repeat clicks in one showing.
        if (!this.isShowing || this.activatedByPlayer) {
			return;
		}

        this.activatedByPlayer = true;
		OnAboutToHide();
		OnActivateBonus();
	}

	public bool WasActivatedByPlayer()
    {
        return activatedByPlayer;
	}
}
