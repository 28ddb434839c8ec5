using UnityEngine;


public class RechargeEnergyPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GUI3DButton rechargeButton;
	/// <summary>
	/// Shows the recharge cost for the energy shown in the two progress bars below.
	/// </summary>
	public GUI3DText rechargePriceText;
	public EnergyProgressBar singlePlayerEnergy;
	public EnergyProgressBar multiplayerEnergy;
	public GUI3DText recoverTimeText;
	public GUI3DLayout layout;

	private float nextUpdateTime = 0;

	public void Awake()
	{
		// The popup component must be on the same GameObject, because the callbacks use it.
		popup = GetComponent<GUI3DPopup>();
	}

	public void OnDisable()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}

	private void OnRechargeClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void Update()
	{
	}

    public static void Show(GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
	}
}
