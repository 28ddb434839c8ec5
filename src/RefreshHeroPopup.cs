/*
 * Ends a hero's training in one training slot. Awake hooks both buttons once. OnPopupInit reads
 * the slot and shows the gem cost of refreshing it. Both buttons end the training on the server:
 * refresh passes true and retrieve passes false. Either way the popup closes Positive once the
 * server answers, whatever the answer.
 */
using UnityEngine;


public class RefreshHeroPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GUI3DText descriptionText;
	public GUI3DButton retrieveButton;
	public GUI3DButton refreshButton;
	public GUI3DText refreshCostText;

	private float nextCostUpdateTime = 0;

	private int slot;

	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		retrieveButton.AddEventListener<GUI3DOnReleaseEvent>(OnRetrieveClick);
		refreshButton.AddEventListener<GUI3DOnReleaseEvent>(OnRefreshClick);
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// The training slot comes first in the parameters.
		slot = (int)Params[0];
		// The slot indexes RefreshGemsPerSlot of the current training grounds level, so it must
		// lie within that array.
		refreshCostText.Text = GameManager.Instance.LoginData.playerData.Buildings.TrainingGrounds.LevelEntry.RefreshGemsPerSlot[slot].ToString();
	}

	private void OnRefreshClick(GUI3DOnReleaseEvent evt)
	{
		GameServer.Instance.EndTrainingHero(slot, true, GameServer.Instance.ServerTime, ok => popup.Close(GUI3DPopupManager.PopupResult.Positive));
	}

	private void OnRetrieveClick(GUI3DOnReleaseEvent evt)
	{
		GameServer.Instance.EndTrainingHero(slot, false, GameServer.Instance.ServerTime, ok => popup.Close(GUI3DPopupManager.PopupResult.Positive));
	}
}
