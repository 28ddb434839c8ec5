using UnityEngine;

/// <summary>
/// Popup that shows the hero acquired when the combination has ended.
/// </summary>
public class FusionCompletePopup : MonoBehaviour
{
	public const string POPUP_NAME = "FusionCompletePopup";

	public GUI3DButton okButton;
	public GameObject processing;
	public GUI3DText heroText;

	private GUI3DPopup popup;
	/// <summary>
	/// Chooses whether the popup was opened through ShowEnd or ShowSpeedup.
	/// </summary>
	private Mode mode;
	private HeroData hero;

	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		okButton.AddEventListener<GUI3DOnReleaseEvent>(OnOk);
	}

	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		mode = (Mode)Params[0];
		processing.SetActive(true);
		okButton.gameObject.SetActive(false);
		if (mode == Mode.End)
		{
			GameServer.Instance.EndHeroCombination((int)Params[1], OnHeroCombinationResponse);
		}
		else
		{
			GameServer.Instance.SpeedupHeroCombination((int)Params[1], OnHeroCombinationResponse);
		}
	}

	/// <summary>
	/// Callback from hero combination query
	/// </summary>
	private void OnHeroCombinationResponse(bool res, HeroData hero)
	{
		this.hero = hero;
		processing.SetActive(false);
		okButton.gameObject.SetActive(true);
		heroText.Text = res ? hero.AvatarId + " " + hero.Quality : "";
	}

	/// <summary>
	/// Callback for ok button click
	/// </summary>
	private void OnOk(GUI3DOnReleaseEvent evt)
	{
		popup.Close(hero != null ? GUI3DPopupManager.PopupResult.Positive : GUI3DPopupManager.PopupResult.Negative);
	}

	/// <summary>
	/// Shows the popup, asking the server for the hero obtained by a combination.
	/// </summary>
	public static void ShowEnd(int serverTime, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, closeCallback, Mode.End, serverTime);
	}

	/// <summary>
	/// Shows the popup, asking the server for the hero obtained by a combination.
	/// </summary>
	public static void ShowSpeedup(int serverTime, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, closeCallback, Mode.Speedup, serverTime);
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
