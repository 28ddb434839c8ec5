/*
 * Hall of Heroes building screen that maps each deploy slot of the player's squad to a hero panel.
 * UpdateHeroes rebuilds heroBySlot from the squad's deploy ids; it runs on GUI init and after each
 * server change to the deploy list or gear. Selecting a hero clears any earlier selection, opens
 * the context menu over its panel and records the panel's x as the camera target. The menu's
 * actions lead to hero picking, removal, the hero view or gear selection.
 */
using System.Collections.Generic;
public class HallOfHeroesScreen : BuildingScreen
{
    public const string GUI_NAME = "HallOfHeroes";
    private const string SHOW_VIEW_HERO_TRANSITION = "ShowViewHero";
    private const string SHOW_SELECT_GEAR_TRANSITION = "ShowSelectGear";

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
        base.Awake();
        closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
        // One entry per panel, filled in the same slot order by UpdateHeroes.
        heroBySlot = new HeroData[heroPanels.Length];
    }

    protected override void OnGui3dInit(GUI3D g)
    {
        base.OnGui3dInit(g);
        UnselectHero();
        UpdateHeroes();
    }

    private void OnCloseClick(GUI3DOnReleaseEvent evt)
    {
        GameManager.Instance.ShowFortress();
    }

    private void UpdateHeroes()
    {
        // A panel a deploy slot, with its hero or the button that adds one.
        SquadData squad = GameManager.Instance.LoginData.playerData.Squad;
        for (int slot = 0; slot < heroPanels.Length; slot++)
        {
            // A slot past the deploy list, or whose id matches no owned hero, stays null and shows
            // the add button.
            heroBySlot[slot] = (slot < squad.DeployHeroesIds.Count) ? squad.Heroes.Find(hero => hero.Id == squad.DeployHeroesIds[slot]) : null;
            heroPanels[slot].SetHero(this, heroBySlot[slot], slot);
        }
    }

    public void AddHero(int slot)
    {
        selectedHeroSlot = slot;
        // The slots are redrawn when the server answers, whatever the ok flag.
        HeroPickerPopup.Show(hero => GameServer.Instance.AddHeroToSquadDeployList(hero, slot, ok => UpdateHeroes()));
    }

    public void RemoveHero(HeroData hero)
    {
        UnselectHero();
        // Unselecting first closes the menu, which still refers to the hero being removed.
        GameServer.Instance.RemoveHeroFromSquadDeployList(hero, ok => UpdateHeroes());
    }

    public void SelectHero(HeroData hero, int slot)
    {
        // Clears every panel's selection first, so at most one shows.
        UnselectHero();
        lastSelectedHero = hero;
        selectedHeroSlot = slot;
        heroPanels[slot].ShowSelection();
        avatarContextMenu.Show(this, hero, slot, heroPanels[slot].transform);
        SetCameraTarget(heroPanels[slot]);
    }

    public void UnselectHero()
    {
        avatarContextMenu.Hide();
        foreach (HallOfHeroesAvatarGUI panel in heroPanels)
        {
            panel.HideSelection();
        }
    }

    public void ChangeHero(int slot)
    {
        UnselectHero();
        AddHero(slot);
    }

    public void ViewHero(HeroData hero)
    {
        // The view screen gets the deployed heroes in slot order, with empty slots left out.
        ViewHeroScreen.SetHero(hero, new List<HeroData>(System.Array.FindAll(heroBySlot, deployed => deployed != null)));
        GUI3DManager.Instance.ExecuteTransition(SHOW_VIEW_HERO_TRANSITION);
    }

    public void ChangeGear(HeroData hero, int slot)
    {
        SelectGearScreen.SetHeroAndSlot(hero, slot);
        // The delegate redraws the slots once gear is equipped.
        SelectGearScreen.SetOnGearEquippedDelegate(OnGearEquipped);
        GUI3DManager.Instance.ExecuteTransition(SHOW_SELECT_GEAR_TRANSITION);
    }

    private void OnGearEquipped(HeroData hero, int slot, GearEntry gear)
    {
        UpdateHeroes();
    }

    private void SetCameraTarget(HallOfHeroesAvatarGUI avatarGUI)
    {
        // Only the panel's world x is stored.
        targetFortressCameraX = avatarGUI.transform.position.x;
    }

    public override void Update()
    {
        base.Update();
    }
}
