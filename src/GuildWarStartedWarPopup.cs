/*
 * Popup announcing the start of the war phase. The war comes as the first popup parameter, and the
 * opponent guild's name is read from the server by the id taken relative to the player's guild.
 * The name stays empty when there is no opponent or the read fails. Skip closes the popup with a
 * positive result.
 */
using UnityEngine;

public class GuildWarStartedWarPopup : MonoBehaviour
{
    public static string POPUP_NAME = "GuildWarStartedWarPopup";

    public GUI3DText opponentGuildName;
    public GUI3DText tapToContinueText;
    public GUI3DTransition mainTransition;

    private GUI3DPopup popup;
    private CounterTimer timer;

    public void Awake()
    {
        popup = GetComponent<GUI3DPopup>();
    }

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
    {
        GuildWarData war = (GuildWarData)Params[0];
        string opponentId = war.OpponentGuildId(GameManager.Instance.LoginData.playerData.GuildId);
        // Cleared first so a name from an earlier showing does not remain while the read is
        // pending.
        opponentGuildName.Text = "";
        if (opponentId != null)
            GameServer.Instance.ReadGuild(opponentId, OnOpponentGuildDataRead);
    }

    private void OnOpponentGuildDataRead(bool res, GuildData opponentGuild)
    {
        if (res)
            opponentGuildName.Text = opponentGuild.Name;
    }

    public void Update()
    {
    }

    private void Skip()
    {
        popup.Close(GUI3DPopupManager.PopupResult.Positive);
    }
}
