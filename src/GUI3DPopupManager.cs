using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups from GUI3DManager's popup prefabs by name and keeps them stacked, the last opened on top.
/// </summary>
public class GUI3DPopupManager : MonoBehaviorSingleton<GUI3DPopupManager>
{
	public enum PopupResult
	{
		Positive,
		Negative
	}

	public delegate void OnCloseCallback(GUI3DPopup popup, PopupResult result);

	private List<GUI3DPopup> popups = new List<GUI3DPopup>();

	public bool IsPopupOpen
	{
		get { return popups.Count > 0; }
	}

	public GUI3DPopup CurrentPopup
	{
		get { return popups.Count > 0 ? popups[popups.Count - 1] : null; }
	}

	public GUI3DPopup ShowPopup(string popupName, OnCloseCallback closeCallback, params object[] Params)
	{
		GameObject go = Instantiate(GUI3DManager.Instance.GetPopupPrefab(popupName));
		go.name = popupName;
		GUI3DPopup popup = go.GetComponent<GUI3DPopup>();
		popups.Add(popup);
		popup.Init(closeCallback, Params);
		return popup;
	}

	public void ClosePopup(GUI3DPopup popup, PopupResult result)
	{
		popups.Remove(popup);
		Destroy(popup.gameObject);
		popup.OnClosed(result);
	}

	/// <summary>
	/// Closes the top popup; onClosed runs after the popup's own close callback.
	/// </summary>
	public void CloseCurrentPopup(PopupResult result, OnCloseCallback onClosed = null)
	{
		GUI3DPopup popup = CurrentPopup;
		ClosePopup(popup, result);
		if (onClosed != null)
		{
			onClosed(popup, result);
		}
	}

	public void CloseAllPopups()
	{
		while (popups.Count > 0)
		{
			CloseCurrentPopup(PopupResult.Negative);
		}
	}
}
