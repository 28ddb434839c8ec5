using UnityEngine;

public class GuildWarEndedPopup : MonoBehaviour
{
    /// <summary>
    /// Starts as null; any code that relies on it needs it assigned first.
    /// </summary>
    public static string POPUP_NAME = null;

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
    }

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
    {
    }

    private void UpdateResultData()
    {
    }

    private void OnOpponentGuildDataRead(bool res, GuildData opponentGuild)
    {
    }

    public void Update()
    {
    }

    private void Skip()
    {
    }
}
