using UnityEngine;

public class HallOfHeroesAvatarGUI : AvatarGUI
{
    public GUI3DButton addButton;
    public GUI3DButton editButton;
    public GameObject heroLevelContainer;
    public GameObject gearStatsContainer;
    public GUI3DText gearStatsAmount;
    public GUI3DObject gearStasIcon;

    private UpdateGUIPositionFromGO updateGuiPositionFromGo;
    private FortressHallOfHeroesAvatarGUI proxyAvatarGUI;
    private HallOfHeroesScreen mainMenuScreen;
    private int slot;

    protected override void Awake()
    {
    }

    protected override void OnDisable()
    {
    }

    public void SetHero(HallOfHeroesScreen mainMenuScreen, HeroData hero, int slot)
    {
    }

    private void UpdateGear()
    {
    }

    public void ShowSelection()
    {
    }

    public void HideSelection()
    {
    }

    public void Select()
    {
    }

    private void OnEditButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnAddButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void PlayAddedFromBarracksAnimation()
    {
    }
}
