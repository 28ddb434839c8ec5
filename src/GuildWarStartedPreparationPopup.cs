using UnityEngine;

public class GuildWarStartedPreparationPopup : MonoBehaviour
{
    /// <summary>
    /// Starts as null until something assigns it.
    /// </summary>
    public static string POPUP_NAME = null;

    public GUI3DText opponentGuildName;
    public GUI3DText tapToContinueText;
    public GUI3DTransition mainTransition;

    private GUI3DPopup popup;
    private CounterTimer timer;

    public void Awake()
    {
    }

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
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
