/// <summary>
/// Tutor face expressions; None is -1 and Idle is 0, so default(TutorialFaceState) is Idle, and the
/// rest count up to Explaining at 9.
/// </summary>
public enum TutorialFaceState
{
	None = -1,
	
	Idle = 0,
	Victorious,
	Thinking,
	Now,
	Ready,
	
	Scared,
	Pleasant,
	Angry,
	Worried,
	
	Explaining
}
