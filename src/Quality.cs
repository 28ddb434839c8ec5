/// <summary>
/// Quality levels spaced by 10 from LOW (10) to ULTRA (40); UNINITIALIZED is 0, so default(Quality)
/// is UNINITIALIZED.
/// </summary>
public enum Quality
{
	LOW = 10,
	STANDARD = 20,
	HIGH = 30,
	ULTRA = 40,
	UNINITIALIZED = 0
}
