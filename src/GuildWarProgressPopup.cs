/*
 * Popup listing guild members in the active war: on init it reads the player's guild from the
 * login data and fills the list, and the close button closes it with a positive result.
 */
using UnityEngine;

public class GuildWarProgressPopup : MonoBehaviour
{
    public static string POPUP_NAME = "GuildWarProgressPopup";

    public GUI3DButton closeButton;
    public GuildWarProgressLayoutList membersList;

    private GUI3DPopup popup;

    public void Awake()
    {
        popup = GetComponent<GUI3DPopup>();
        closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
    }

    private void OnCloseClick(GUI3DOnReleaseEvent evt)
    {
        popup.Close(GUI3DPopupManager.PopupResult.Positive);
    }

    public void OnDisable()
    {
    }

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
    {
        UpdateList();
    }

    public void UpdateList()
    {
        GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
        membersList.Show(guild.ActiveWarData.Members(guild.Id, true));
    }
}
