public class HallOfHeroesScreen : BuildingScreen
{
    public const string GUI_NAME = "HallOfHeroes";

    public GUI3DButton closeButton;
    public HallOfHeroesAvatarGUI[] heroPanels;
    public HallOfHeroesAvatarContextMenu avatarContextMenu;

    private int selectedHeroSlot;
    private HeroData[] heroBySlot;
    private HeroData heroPlayAddedFromBarracksAnimation;
    private HeroData lastSelectedHero;
    private FortressCamera fortressCamera;
    private float targetFortressCameraX;

    public override void Awake()
    {
    }

    protected override void OnGui3dInit(GUI3D g)
    {
    }

    private void OnCloseClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void UpdateHeroes()
    {
    }

    public void AddHero(int slot)
    {
    }

    public void RemoveHero(HeroData hero)
    {
    }

    public void SelectHero(HeroData hero, int slot)
    {
    }

    public void UnselectHero()
    {
    }

    public void ChangeHero(int slot)
    {
    }

    public void ViewHero(HeroData hero)
    {
    }

    public void ChangeGear(HeroData hero, int slot)
    {
    }

    private void OnGearEquipped(HeroData hero, int slot, GearEntry gear)
    {
    }

    private void SetCameraTarget(HallOfHeroesAvatarGUI avatarGUI)
    {
    }

    public override void Update()
    {
    }
}
