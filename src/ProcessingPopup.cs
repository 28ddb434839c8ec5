using UnityEngine;

/// <summary>
/// Modal processing indicator shown while waiting for the server.
/// </summary>
public class ProcessingPopup : MonoBehaviour
{
	private GUI3DPopup popup;

	public void Awake()
	{
	}
	
	public void OnDisable()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
    }
}
