using UnityEngine;

/// <summary>
/// Popup that shows the hero acquired when the combination has ended.
/// </summary>
public class FusionCompletePopup : MonoBehaviour
{
	public GUI3DButton okButton;
	public GameObject processing;

	private GUI3DPopup popup;
	/// <summary>
	/// Chooses whether the popup was opened through ShowEnd or ShowSpeedup.
	/// </summary>
	private Mode mode;
	private HeroData hero;

	public void Awake()
	{
	}

	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}

	/// <summary>
	/// Callback from hero combination query
	/// </summary>
	private void OnHeroCombinationResponse(bool res, HeroData hero)
	{
	}

	/// <summary>
	/// Callback for ok button click
	/// </summary>
	private void OnOk(GUI3DOnReleaseEvent evt)
	{
	}

	/// <summary>
	/// Shows the popup, asking the server for the hero obtained by a combination.
	/// </summary>
	public static void ShowEnd(int serverTime, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
	}

	/// <summary>
	/// Shows the popup, asking the server for the hero obtained by a combination.
	/// </summary>
	public static void ShowSpeedup(int serverTime, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
	}

	/// <summary>
	/// End shows a finished combination; Speedup shows one that was finished early.
	/// </summary>
	private enum Mode
	{
		End,
		Speedup
	}
}
