/// <summary>
/// String names of the platforms; BlackLordInfo switches on the current one to choose a backend
/// address.
/// </summary>
public class PlatformType
{
	public const string PLATFORM_ANDROID = "android";
	public const string PLATFORM_EDITOR = "editor";
	public const string PLATFORM_IOS = "ios";
	public const string PLATFORM_KONGREGATE = "kongregate";
	public const string PLATFORM_UNKNOWN = "unknown";

	public static string[] ALL_TYPES;
}
