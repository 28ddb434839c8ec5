/*
 * Popup shown when a guild war ends, filled from the player's active war in the login data. It
 * shows the win or loss transition, the currency won, and the score with the player's guild first.
 * The opponent's name is read from the server and stays empty until that read succeeds. Skip
 * closes the popup with a positive result.
 */
using UnityEngine;

public class GuildWarEndedPopup : MonoBehaviour
{
    public static string POPUP_NAME = "GuildWarEndedPopup";

    public GUI3DText opponentGuildName;
    public GUI3DText tapToContinueText;
    public GUI3DTransition mainTransition;
    public GUI3DTransition warWonTransition;
    public GUI3DTransition warLostTransition;
    public GUI3DText wonCurrencyText;
    public GUI3DText guildScoreText;

    private GUI3DPopup popup;
    private CounterTimer timer;

    public void Awake()
    {
        popup = GetComponent<GUI3DPopup>();
    }

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
    {
        // The war passed as the first popup parameter supplies only the opponent's id; the results
        // come from the player's guild data.
        GuildWarData war = (GuildWarData)Params[0];
        string opponentId = war.OpponentGuildId(GameManager.Instance.LoginData.playerData.GuildId);
        // Cleared first so a name from an earlier showing does not remain while the read is
        // pending.
        opponentGuildName.Text = "";
        if (opponentId != null)
            GameServer.Instance.ReadGuild(opponentId, OnOpponentGuildDataRead);
        UpdateResultData();
    }

    private void UpdateResultData()
    {
        PlayerData player = GameManager.Instance.LoginData.playerData;
        GuildWarResultData result = player.GuildData.ActiveWarData.Result;
        // Decides which side's currency and score come first: if the player's guild is Guild2,
        // with Guild1Score 3 and Guild2Score 5, the text is 5 - 3.
        bool first = player.GuildData.ActiveWarData.Guild1Id == player.GuildId;
        // Any winner id other than the player's guild, none included, shows the lost transition.
        bool won = result.GuildIdWinner == player.GuildId;
        warWonTransition.gameObject.SetActive(won);
        warLostTransition.gameObject.SetActive(!won);
        wonCurrencyText.Text = (first ? result.Guild1WonCurrency : result.Guild2WonCurrency).ToString();
        guildScoreText.Text = first ? result.Guild1Score + " - " + result.Guild2Score : result.Guild2Score + " - " + result.Guild1Score;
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
