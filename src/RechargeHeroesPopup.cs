/*
 * A popup component that takes its GUI3DPopup from the same object in Awake and holds avatar GUIs,
 * a recharge button, a hall-of-heroes button and a price text.
 */
using UnityEngine;


public class RechargeHeroesPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public RechargeHeroesAvatarGUI[] avatarsGUI;
	public GUI3DButton rechargeButton;
	public GUI3DButton hallOfHeroesButton;
	public GUI3DText rechargePriceText;

    HeroData[] heroes;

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

	private void OnHallOfHeroesClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnRechargeClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void Update()
	{
	}
}
