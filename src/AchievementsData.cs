/*
 * Holds a list of achievements, which starts empty rather than null.
 */
using System.Collections.Generic;

public class AchievementsData
{
	public List<Achievement> achievements = new List<Achievement>();
}
