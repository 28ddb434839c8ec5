/*
 * Shows the popup named ProcessingPopup with no close callback and returns it; the component keeps
 * its GUI3DPopup from Awake.
 */
using UnityEngine;

public class ProcessingPopup : MonoBehaviour
{
	public const string POPUP_NAME = "ProcessingPopup";

	public static GUI3DPopup Show()
	{
		return GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null);
	}

	private GUI3DPopup popup;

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
}
