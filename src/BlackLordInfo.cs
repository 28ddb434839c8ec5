public class BlackLordInfo : MonoBehaviorSingleton<BlackLordInfo>
{
	public BackendSelector beSelector;
	public string backendAddressiOS;
	public string backendAddressAndroid;
	public string backendAddressKongregate;
	public string backendAddressElse;
	public string backendAddressDev;
	public string backendAddressQA;
	public string backendAddressSandbox;
	public bool showDebugMessages;

	protected override void Initialize()
	{
	}

	/// <summary>
	/// The backend's address on this machine, from the setting BLACKLORD_BACKEND_ADDRESS; null when
	/// unset, and the game then runs on the offline backend.
	/// </summary>
	public static string BackendAddress
	{
		get { return System.Environment.GetEnvironmentVariable("BLACKLORD_BACKEND_ADDRESS"); }
	}

	/// <summary>
	/// Unity serializes enum fields by numeric value, so renumbering these changes the backend
	/// picked by scenes already saved.
	/// </summary>
	public enum BackendSelector
	{
		PlatformSelect = 0,
		SandboxEnv = 1,
		AlwaysUseiOS = 2,
		AlwaysUseAndroid = 3,
		AlwaysUseKongregate = 4,
		AlwaysUseElse = 5,
		DevEnv = 6,
		QAEnv = 7,
	}
}
