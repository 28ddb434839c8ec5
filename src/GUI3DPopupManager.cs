using UnityEngine;

public class GUI3DPopupManager : MonoBehaviorSingleton<GUI3DPopupManager>
{
	public enum PopupResult
	{
	}

	public delegate void OnCloseCallback(GUI3DPopup popup, PopupResult result);
}
