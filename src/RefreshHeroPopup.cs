using UnityEngine;


public class RefreshHeroPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GUI3DText descriptionText;
	public GUI3DButton retrieveButton;
	public GUI3DButton refreshButton;
	public GUI3DText refreshCostText;

	/// <summary>
	/// Time for the next refresh of the cost, so the text is not rebuilt every frame.
	/// </summary>
	private float nextCostUpdateTime = 0;

	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}

	private void OnRefreshClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnRetrieveClick(GUI3DOnReleaseEvent evt)
	{
	}
}
