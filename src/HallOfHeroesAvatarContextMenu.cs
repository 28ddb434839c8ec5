/*
 * Context menu over a selected hero slot in the Hall of Heroes, offering to view, change or remove
 * the hero or change its gear. Each button forwards to the owning HallOfHeroesScreen. Show stores
 * the screen, hero, slot and transform to follow, then counts the gear the hero could use. Update
 * moves the menu to the followed transform every frame, so Show must run before the object is
 * active.
 */
using System.Collections.Generic;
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
        trans = transform;
        layout = GetComponent<GUI3DLayout>();
        viewHeroButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewHeroButtonClick);
        changeButton.AddEventListener<GUI3DOnReleaseEvent>(OnChangeButtonClick);
        removeButton.AddEventListener<GUI3DOnReleaseEvent>(OnRemoveButtonClick);
        gearButton.AddEventListener<GUI3DOnReleaseEvent>(OnGearButtonClick);
    }

    public void Show(HallOfHeroesScreen hallOfHeroScreen, HeroData hero, int slot, Transform transformToFollow)
    {
        this.hallOfHeroScreen = hallOfHeroScreen;
        this.hero = hero;
        this.slot = slot;
        this.transformToFollow = transformToFollow;
        // Activated before UpdatePosition, which Update also calls every frame from then on.
        gameObject.SetActive(true);
        UpdateGear();
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        trans.position = transformToFollow.position;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void LayoutButtons()
    {
    }

    private void UpdateGear()
    {
        // How many pieces of gear the hero could put on.
        List<GearEntry> available;
        List<SelectGearStatus> status;
        int applicable;
        SelectGearScreen.GetAvailableGearAndStatus(hero, out available, out status, out applicable);
        // Zero applicable pieces hide the counter; 3 shows the container with the text 3.
        gearAvailableContainer.SetActive(applicable > 0);
        gearAvailable.Text = applicable.ToString();
    }

    private void OnViewHeroButtonClick(GUI3DOnReleaseEvent evt)
    {
        hallOfHeroScreen.ViewHero(hero);
    }

    private void OnChangeButtonClick(GUI3DOnReleaseEvent evt)
    {
        // Change passes the slot, not the hero, so the screen can pick a new hero for that slot.
        hallOfHeroScreen.ChangeHero(slot);
    }

    private void OnRemoveButtonClick(GUI3DOnReleaseEvent evt)
    {
        hallOfHeroScreen.RemoveHero(hero);
    }

    private void OnGearButtonClick(GUI3DOnReleaseEvent evt)
    {
        // Gear goes with both hero and slot, as equipped gear is stored per slot in the squad.
        hallOfHeroScreen.ChangeGear(hero, slot);
    }

    public void Update()
    {
        UpdatePosition();
    }
}
