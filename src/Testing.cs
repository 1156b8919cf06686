using UnityEngine;

/// <summary>
/// Testers' switches, set on the object in the Loading scene: shorter timers and extra company
/// points. The object lives on for the whole game once the game has started.
/// </summary>
public class Testing : Singleton<Testing>
{
	public bool shorterTime;
	public bool dailyLoginShorterTime;
	public bool tournamentShorterTime;
	public int companyPoints;

	protected Testing() { }

	public static void OnGameWasStarted()
	{
		DontDestroyOnLoad(Instance.gameObject);

		if (Instance.shorterTime || Instance.dailyLoginShorterTime || Instance.tournamentShorterTime || Instance.companyPoints != 0)
		{
			Debug.LogWarning("Testing switches are on: shorter times or extra company points.");
		}
	}

	public static bool ShouldShowGamesOfferFaster()
	{
		return Instance.shorterTime;
	}
}
