/// <summary>
/// Unity singleton that picks the backend address from its inspector fields in Initialize,
/// according to the selector setting. SelectAddress does the choosing and is static, so it works
/// with any set of addresses passed in. LocalBackendAddress is separate: it reads an environment
/// variable on each access and ignores the selector.
/// </summary>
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

	private string backendAddress;

	public string BackendAddress
	{
		get { return backendAddress; }
	}

	protected override void Initialize()
	{
		backendAddress = SelectAddress(beSelector, backendAddressiOS, backendAddressAndroid, backendAddressKongregate, backendAddressElse, backendAddressDev, backendAddressQA, backendAddressSandbox);
	}

	/// <summary>
	/// The address the selector names; PlatformSelect takes the one of the current platform.
	/// </summary>
	public static string SelectAddress(BackendSelector selector, string iOS, string android, string kongregate, string other, string dev, string qa, string sandbox)
	{
		// PlatformSelect is handled first because its answer depends on the running platform.
		// Every other selector names one address directly.
		if (selector == BackendSelector.PlatformSelect)
		{
			switch (PlatformManager.CurrentPlatform)
			{
				case PlatformType.PLATFORM_IOS: return iOS;
				case PlatformType.PLATFORM_ANDROID: return android;
				case PlatformType.PLATFORM_KONGREGATE: return kongregate;
				// Any platform not listed here takes the other address, including the editor and
				// unknown platforms.
				default: return other;
			}
		}
		switch (selector)
		{
			case BackendSelector.SandboxEnv: return sandbox;
			case BackendSelector.AlwaysUseiOS: return iOS;
			case BackendSelector.AlwaysUseAndroid: return android;
			case BackendSelector.AlwaysUseKongregate: return kongregate;
			case BackendSelector.DevEnv: return dev;
			case BackendSelector.QAEnv: return qa;
			// AlwaysUseElse, and any number outside the enum, fall through to the other address.
			default: return other;
		}
	}

	/// <summary>
	/// The backend's address on this machine, from the setting BLACKLORD_BACKEND_ADDRESS; null when
	/// unset, and the game then runs on the offline backend.
	/// </summary>
	public static string LocalBackendAddress
	{
		// Read anew on every access; nothing is cached.
		get { return System.Environment.GetEnvironmentVariable("BLACKLORD_BACKEND_ADDRESS"); }
	}

	/// <summary>
	/// The explicit numbers tie each member to a fixed value, so a selector stored as a number
	/// keeps its meaning if members are reordered.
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
