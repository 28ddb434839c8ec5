using UnityEngine;

public class HallOfHeroesAvatarContextMenu : MonoBehaviour
{
    public GUI3DButton viewHeroButton;
    public GUI3DButton changeButton;
    public GUI3DButton removeButton;
    public GUI3DButton gearButton;
    public GUI3DText gearAvailable;
    public GameObject gearAvailableContainer;
    public GUI3DObject gearDefaultBackground;
    public GUI3DObject gearSkillBackground;
    public GUI3DObject gearImage;
    public GUI3DLayout gearGemsLayout;

    private HallOfHeroesScreen hallOfHeroScreen;
    private HeroData hero;
    private int slot;
    private GUI3DLayout layout;
    private Transform trans;
    private Transform transformToFollow;

    public void Awake()
    {
    }

    public void Show(HallOfHeroesScreen hallOfHeroScreen, HeroData hero, int slot, Transform transformToFollow)
    {
    }

    private void UpdatePosition()
    {
    }

    public void Hide()
    {
    }

    private void LayoutButtons()
    {
    }

    private void UpdateGear()
    {
    }

    private void OnViewHeroButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnChangeButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnRemoveButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnGearButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void Update()
    {
    }
}
