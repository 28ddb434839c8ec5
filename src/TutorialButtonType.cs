/// <summary>
/// Tutorial button styles: None (0), Green or Red.
/// </summary>
public enum TutorialButtonType
{
	None,
	Green,
	Red
}
