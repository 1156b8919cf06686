/*
 * Saved tutorial state: a skip flag and the list of steps already shown.
 */
using System.Collections.Generic;

public class TutorialData
{
	public bool skip;
	public List<TutorialStep> shownTutorials = new List<TutorialStep>();
}
