/// <summary>
/// VerboseToString gives exactly the enum's default ToString text, with nothing added.
/// </summary>
public static class GameServerCommandExtensions
{
	public static string VerboseToString(this GameServerCommand command)
	{
		return command.ToString();
	}
}
