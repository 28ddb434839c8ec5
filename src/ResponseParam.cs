/// <summary>
/// Keys of the parameters in server responses.
/// </summary>
public static class ResponseParam
{
	/// <summary>
	/// Each value is the constant's name with its first letter lowered, so PlayerData is
	/// "playerData". Being const, the strings are copied into calling code at compile time, so
	/// callers in another assembly keep the old text until they are rebuilt.
	/// </summary>
	public const string PlayerData = "playerData";
	public const string SquadData = "squadData";
	public const string Prizes = "prizes";
	public const string BuildingsData = "buildingsData";
	public const string Entries = "entries";
	public const string SpEnergy = "spEnergy";
	public const string MpEnergy = "mpEnergy";
	public const string RespinNextTime = "respinNextTime";
	public const string HonorPoints = "honorPoints";
	public const string EasyLevel = "easyLevel";
	public const string MediumLevel = "mediumLevel";
	public const string HardLevel = "hardLevel";
	public const string GoldCollected = "goldCollected";
	public const string SessionCookie = "sessionCookie";
	public const string ActiveQuest = "activeQuest";
	public const string QuestTemplate = "questTemplate";
	public const string ActiveNotifications = "activeNotifications";
	public const string UserData = "userData";
}
