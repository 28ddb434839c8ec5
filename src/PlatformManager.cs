/*
 * Reads the platforms_config text resource once, in the static constructor, through
 * PlatformMgrConfigFileParser. It collects each platform's ident under platforms and takes
 * current_platform's id as the current platform, or PlatformType.PLATFORM_UNKNOWN when that id is
 * not among the idents.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformManager
{
	private const string CONFIG_FILE = "platforms_config";
	private static string currentPlatform;
	private static string[] platformsNames;

	/// <summary>
	/// The config's current platform id, or unknown where its list of platforms does not name it.
	/// </summary>
	public static string CurrentPlatform
	{
		get { return currentPlatform; }
	}

    public PlatformManager()
    {
    }

    static PlatformManager()
    {
        LoadConfigFile();
    }

	private static void LoadConfigFile()
	{
		PlatformMgrConfigFileParser parser = new PlatformMgrConfigFileParser();
		// A missing platforms or current_platform group makes the dictionary lookups below throw,
		// which fails the static constructor.
		parser.Parse(((TextAsset)Resources.Load(CONFIG_FILE)).text);
		List<string> names = new List<string>();
		foreach (object platform in ((Dictionary<string, object>)parser.Data["platforms"]).Values)
		{
			names.Add((string)((Dictionary<string, object>)platform)["ident"]);
		}
		platformsNames = names.ToArray();
		string id = (string)((Dictionary<string, object>)parser.Data["current_platform"])["id"];
		currentPlatform = names.Contains(id) ? id : PlatformType.PLATFORM_UNKNOWN;
	}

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
