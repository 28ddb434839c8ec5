/// <summary>
/// Picks the current platform from a config resource at class load.
/// </summary>
public class PlatformManager
{
	/// <summary>
	/// Resource name of the platform config.
	/// </summary>
	private const string CONFIG_FILE = "platforms_config";
	private static string currentPlatform;
	private static string[] platformsNames;

    public PlatformManager()
    {
    }

    static PlatformManager()
    {
    }

	private static void LoadConfigFile()
	{
	}

	/// <summary>
	/// States of the config file reader; Error stops parsing.
	/// </summary>
	private enum ParserState
	{
		None,
		PlatformsList,
		Platform,
		PlatformIdent,
		CurrentPlatform,
		CurrentPlatformId,
		Error
	}
}
