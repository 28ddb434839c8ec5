public class TutorialStepMasterList : MasterList<TutorialStepMasterList, TutorialStepEntry>
{
	public TutorialStepEntry GetStep(string tutorialId, int step)
	{
		return entriesList.Find(entry => entry.TutorialId == tutorialId && entry.Step == step);
	}

	/// <summary>
	/// The tutorial's first step after that one, in the list's order, or null.
	/// </summary>
	public TutorialStepEntry GetNextStep(string tutorialId, int step)
	{
		return entriesList.Find(entry => entry.TutorialId == tutorialId && entry.Step > step);
	}
}
