using UnityEngine;

/// <summary>
/// On the "Achievement unlocked" animation; the next one may play once this one is gone.
/// </summary>
public class AchievementUnlockedAnimation : MonoBehaviour
{
	public static bool isPlaying;

	public float duration = 3f;

	private void Start()
	{
		Destroy(gameObject, duration);
	}

	private void OnDestroy()
	{
		isPlaying = false;
	}
}
