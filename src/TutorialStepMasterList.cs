public class TutorialStepMasterList : MasterList<TutorialStepMasterList, TutorialStepEntry>
{
}
