/*
 * Shows the achievements panel and keeps its rows in step with achievement progress. Show opens
 * the panel through PanelManager, whose shown callback builds one row per achievement that still
 * has levels by cloning a template row. It then fills each row through
 * InformationInAchievementContainer. Each achievement stores its own row in its container field,
 * so later progress updates and reward collection refresh or destroy that row directly. While the
 * panel is hidden, a newly collectible reward pulses the menu button and plays an unlocked
 * animation, and Show stops both.
 */
using System;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsPanel : Singleton<AchievementsPanel>
{
	private string pulseParameter = "Pulse";
	public GameObject achievementUnlockedAnimationContainer;
	public Animator menuPulseAnimator;
	private GameObject achievementUnlockedAnimation;
	/// <summary>
	/// Static and assigned once in Show, so the same close handler delegate is passed to
	/// PanelManager on every call.
	/// </summary>
	private static UnityEngine.Events.UnityAction onPanelClosed;

	public AchievementsPanel()
	{
	}

	void PlayAchievementUnlockedAnimation()
	{
		// The shared isPlaying flag stops a second animation from being spawned over a running
		// one; the sound still plays on each call.
		if (!AchievementUnlockedAnimation.isPlaying)
		{
			AchievementUnlockedAnimation.isPlaying = true;
			achievementUnlockedAnimation = (GameObject) Instantiate(UnityEngine.Resources.Load("Panels/Achievements/Achievement unlocked animation"), achievementUnlockedAnimationContainer.transform);
		}
		Singleton<Sounds>.Instance.PlaySound(SoundName.CongratulationsAndAchievement);
	}

	/// <summary>
	/// A refresh is needed only when the achievement still has levels and its amount or level
	/// actually changed since the previous values.
	/// </summary>
	private bool ShouldRefreshAchievementContainer(long previousAmount, long previousLevel, Achievement achievement)
	{
		return !achievement.NoMoreLevels() && (previousAmount != achievement.amount || previousLevel != achievement.level);
	}

	private bool ShouldDestroyAchievementContainer(Achievement achievement)
	{
		return achievement.NoMoreLevels();
	}

	public void Show(bool animated)
	{
		PanelManager panelManager = Singleton<PanelManager>.Instance;
		if (onPanelClosed == null)
		{
			onPanelClosed = BringPanelsOnTop;
		}
		panelManager.ShowPanel(gameObject, "Osiągnięcia", Background.Dark, Panel.Achievements, animated, Direction.Right, OnPanelShown, null, null, null, onPanelClosed, false, false);
		// Opening the panel clears the cues raised while it was hidden: the menu pulse stops and
		// any spawned unlock animation is destroyed.
		StartOrStopMenuPulseAnimation(false);
		if (achievementUnlockedAnimation != null)
		{
			UnityEngine.Object.Destroy(achievementUnlockedAnimation);
		}
		Singleton<TopBarPaymentAnimation>.Instance.TopBarOnTop();
	}

	private void OnPanelShown(GameObject panel)
	{
		InformationInPanel(panel);
	}

	private static void BringPanelsOnTop()
	{
		Singleton<TopBarPaymentAnimation>.Instance.PanelsOnTop();
	}

	void InformationInPanel(GameObject panel)
	{
		StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(Panel.Achievements, panel.transform.Find("Scroll rect").GetComponent<ScrollRect>(), true, false));
		GameObject template = panel.transform.Find("Scroll rect/Mask/Content/Achievement container").gameObject;
		Sprite[] sprites = UnityEngine.Resources.LoadAll<Sprite>("Sprites/achievements");
		int index = 0;
		foreach (Achievement achievement in Singleton<Achievements>.Instance.data.achievements)
		{
			// Incremented before the skip, so a sprite follows the achievement's position in the
			// list: if the first achievement is finished, the second still gets sprites[1].
			index++;
			if (achievement.NoMoreLevels())
			{
				continue;
			}
			GameObject container = UnityEngine.Object.Instantiate<GameObject>(template, template.transform.parent);
			container.transform.Find("Image").GetComponent<Image>().sprite = sprites[index - 1];
			achievement.container = container;
			InformationInAchievementContainer(achievement);
		}
		// The template row is destroyed only after every clone has been made from it, so it never
		// shows as an empty row.
		UnityEngine.Object.Destroy(template);
	}

	void InformationInAchievementContainer(Achievement achievement)
	{
		GameObject container = achievement.container;
		container.transform.Find("Reward").GetComponent<TextMeshProUGUI>().text = string.Concat(new object[]
		{
			LocalizationManager.GetTextTranslation("Nagroda:"),
			"\n",
			achievement.GetReward(),
			"x ",
			Sprites.crystalsSprite
		});
		container.transform.Find("Target").GetComponent<TextMeshProUGUI>().text = achievement.GetTarget();
		Button collectButton = container.transform.Find("Collect").GetComponent<Button>();
		collectButton.interactable = achievement.rewardCanBeCollected;
		collectButton.GetComponent<Animator>().SetBool(pulseParameter, collectButton.interactable);
		if (collectButton.interactable)
		{
			// The same row is refilled after each collection, so old handlers are cleared first;
			// otherwise one click would run CollectReward several times.
			collectButton.onClick.RemoveAllListeners();
			collectButton.onClick.AddListener(() =>
			{
				achievement.CollectReward();
				// Collecting either moves to another level, which needs the row refilled, or
				// finishes the achievement, whose row is then removed.
				if (!achievement.NoMoreLevels())
				{
					RefreshAchievementContainer(achievement);
				}
				else
				{
					UnityEngine.Object.Destroy(achievement.container);
				}
				Singleton<Sounds>.Instance.PlaySound(SoundName.CongratulationsAndAchievement);
			});
		}
		float progress = achievement.GetProgress();
		container.transform.Find("Progress").GetComponent<Slider>().value = progress;
		// The right end cap shows only at full progress, for example at 1.0 but not at 0.99.
		container.transform.Find("Progress/Right end").gameObject.SetActive(progress >= 1f);
		container.transform.Find("Progress/Fill Area/Description").GetComponent<Text>().text = achievement.GetDescriptionOfProgress();
	}

	public void OnAddOrSetAmountForAchievement(long previousAmount, long previousLevel, Achievement achievement, bool silent)
	{
		if (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Achievements))
		{
			if (ShouldRefreshAchievementContainer(previousAmount, previousLevel, achievement))
			{
				RefreshAchievementContainer(achievement);
			}
			else if (ShouldDestroyAchievementContainer(achievement))
			{
				UnityEngine.Object.Destroy(achievement.container);
			}
		}
		else if (!silent && achievement.rewardCanBeCollected)
		{
			// With the panel hidden there is no row to update, so a collectible reward is
			// announced by the menu pulse instead, unless the update is silent.
			PlayPulseAnimation();
			PlayAchievementUnlockedAnimation();
		}
	}

	void RefreshAchievementContainer(Achievement achievement)
	{
		InformationInAchievementContainer(achievement);
	}

	public void StartOrStopMenuPulseAnimation(bool pulse)
	{
		menuPulseAnimator.SetBool(pulseParameter, pulse);
	}

	void PlayPulseAnimation()
	{
		StartOrStopMenuPulseAnimation(true);
	}
}
