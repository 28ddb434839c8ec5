/*
 * Shows one squad's boosts and activates one avatar panel per deployed hero, hiding the rest. Show
 * must come first, as both update methods read squadData.
 */
using UnityEngine;

public class SquadInfoPanel : MonoBehaviour
{
    public BoostGUI[] boosts;
    public AvatarGUI[] avatarsGUI;

    private SquadData squadData;

    public void Show(SquadData squadData)
    {
        this.squadData = squadData;
        UpdateAvatars();
        UpdateBoosts();
    }

    public void Hide()
    {
        squadData = null;
    }

    private void UpdateAvatars()
    {
        for (int i = 0; i < avatarsGUI.Length; i++)
        {
            avatarsGUI[i].gameObject.SetActive(i < squadData.DeployHeroesIds.Count);
        }
    }

    private void UpdateBoosts()
    {
        BoostGUI.ShowBoosts(boosts, squadData.ActiveBoosts);
    }
}
