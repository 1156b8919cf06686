/*
 * Handles a click on a child of a powerup: it broadcasts the parent powerup's name and id, counts
 * an achievement step and logs analytics.
 */
using UnityEngine;

public class PowerupClickable : MonoBehaviour
{

	DefaultPowerup powerup;


	void Awake ()
	{
		// The powerup is looked up on the parent once, so the parent must carry a DefaultPowerup.
		powerup = transform.parent.GetComponent<DefaultPowerup> ();
	}

	public void Click ()
	{
		EventManager.TriggerEvent ("powerupClicked", powerup.powerupName, powerup.powerupId);
		Singleton<Achievements>.Instance.AddAmountToAchievement (1, AchievementType.PowerUp);
		AnalyticsEvents.EventsManagerMethods.OnPowerUpWasClicked ();
	}
}
