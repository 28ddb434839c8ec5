/// <summary>
/// Tutorial face kinds: None (0), Tutor or Avatar.
/// </summary>
public enum TutorialFaceType
{
	None,
	Tutor,
	Avatar
}
