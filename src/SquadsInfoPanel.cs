/*
 * Pop-over with the player's and the enemy's squad info for the current battle. Closing it hides
 * both halves and tells HudScreen, which restores the pause state saved when it opened. Hide alone
 * does not notify HudScreen.
 */
using UnityEngine;

public class SquadsInfoPanel : MonoBehaviour
{
    public GUI3DLayout layout;
    public GUI3DButton closeButton;
    public SquadInfoPanel playerSquadInfo;
    public SquadInfoPanel enemySquadInfo;
    public HudScreen hudScreen;

    public void Awake()
    {
        closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
    }

    private void OnCloseClick(GUI3DOnReleaseEvent evt)
    {
        Hide();
        hudScreen.OnSquadInfoPanelClosed();
    }

    public void Hide()
    {
        playerSquadInfo.Hide();
        enemySquadInfo.Hide();
        gameObject.SetActive(false);
    }

    public void Show(BattleData battleData)
    {
        gameObject.SetActive(true);
        playerSquadInfo.Show(battleData.playerSquadData);
        enemySquadInfo.Show(battleData.EnemySquadData);
    }
}
