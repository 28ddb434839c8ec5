/*
 * A popup component that takes its GUI3DPopup from the same object in Awake and holds fields for a
 * hero's energy, its recover time and a recharge price.
 */
using UnityEngine;


public class RechargeHeroPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GUI3DText energyText;
	public GUI3DText energyRecoverTimeText;
	public GUI3DButton rechargeButton;
	public GUI3DText rechargePriceText;

	private HeroData hero = null;
	private float nextEnergyUpdateTime = 0;


	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
	}

	public void OnDisable()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
    }

	private void UpdateEnergy()
	{
	}

	private void OnRechargeClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void Update()
	{
	}
}
