/// <summary>
/// Tutorial arrow orientations: Left (0), Right (1), Below (2) and Above (3).
/// </summary>
public enum TutorialArrowOrientation
{
	Left,
	Right,
	Below,
	Above,
}
