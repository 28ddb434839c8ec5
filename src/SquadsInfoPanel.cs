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
    }

    private void OnCloseClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void Hide()
    {
    }

    public void Show(BattleData battleData)
    {
    }
}
