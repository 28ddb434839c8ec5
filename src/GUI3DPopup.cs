using UnityEngine;

/// <summary>
/// Root component of a popup prefab. Its components get OnPopupInit(GUI3DPopup, object[] Params) when
/// it opens.
/// </summary>
public class GUI3DPopup : MonoBehaviour
{
	private GUI3DPopupManager.OnCloseCallback closeCallback;

	public void Init(GUI3DPopupManager.OnCloseCallback closeCallback, object[] Params)
	{
		this.closeCallback = closeCallback;
		GUI3D.CallOnComponents(gameObject, "OnPopupInit", this, Params);
	}

	public void Close(GUI3DPopupManager.PopupResult result)
	{
		GUI3DPopupManager.Instance.ClosePopup(this, result);
	}

	public void OnClosed(GUI3DPopupManager.PopupResult result)
	{
		if (closeCallback != null)
		{
			closeCallback(this, result);
		}
	}
}
