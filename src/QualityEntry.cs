/// <summary>
/// A Quality value plus a static QualityEntry field that starts null.
/// </summary>
public class QualityEntry
{
	public static QualityEntry instance;
	public Quality value;
}
