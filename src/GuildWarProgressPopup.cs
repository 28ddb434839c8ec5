using UnityEngine;

public class GuildWarProgressPopup : MonoBehaviour
{
    /// <summary>
    /// Starts as null, like the other popups' POPUP_NAME fields.
    /// </summary>
    public static string POPUP_NAME = null;

    public GUI3DButton closeButton;
    public GuildWarProgressLayoutList membersList;

    private GUI3DPopup popup;

    public void Awake()
    {
    }

    private void OnCloseClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void OnDisable()
    {
    }

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
    {
    }

    public void UpdateList()
    {
    }
}
