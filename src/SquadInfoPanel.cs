using UnityEngine;

public class SquadInfoPanel : MonoBehaviour
{
    public BoostGUI[] boosts;
    public AvatarGUI[] avatarsGUI;

    private SquadData squadData;

    public void Show(SquadData squadData)
    {
    }

    public void Hide()
    {
    }

    private void UpdateAvatars()
    {
    }

    private void UpdateBoosts()
    {
    }
}
