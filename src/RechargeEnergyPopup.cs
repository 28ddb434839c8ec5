/*
 * Offers a full energy recharge for gems. OnPopupInit hooks the recharge button and shows the gem
 * price from GameConstants. A click asks the server to recharge at the server's current time, and
 * the popup closes with a Positive result on success or a Negative one on failure. Show opens the
 * popup by name, and its close callback receives that result.
 */
using UnityEngine;


public class RechargeEnergyPopup : MonoBehaviour
{
	public const string POPUP_NAME = "RechargeEnergyPopup";

	private GUI3DPopup popup;
	public GUI3DButton rechargeButton;
	public GUI3DText rechargePriceText;
	public EnergyProgressBar singlePlayerEnergy;
	public EnergyProgressBar multiplayerEnergy;
	public GUI3DText recoverTimeText;
	public GUI3DLayout layout;

	private float nextUpdateTime = 0;

	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
	}

	public void OnDisable()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// The listener is added each time the popup is initialised, not once in Awake.
		rechargeButton.AddEventListener<GUI3DOnReleaseEvent>(OnRechargeClick);
		rechargePriceText.Text = GameConstants.EnergyFullRecoveryCostGems.ToString();
	}

	private void OnRechargeClick(GUI3DOnReleaseEvent evt)
	{
		GameServer.Instance.RechargeEnergy(GameServer.Instance.ServerTime, ok => popup.Close(ok ? GUI3DPopupManager.PopupResult.Positive : GUI3DPopupManager.PopupResult.Negative));
	}

	public void Update()
	{
	}

    public static void Show(GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, onCloseCallback);
	}
}
