/*
 * One deploy slot in the Hall of Heroes. SetHero shows an add button for an empty slot or an edit
 * button labelled with the hero's id and level, plus the gear equipped in that slot. Both buttons
 * raise the HohSlotClick tutorial event with the slot number, then call back the owning screen to
 * add a hero or to select this one. SetHero must run before any click, since the screen and slot
 * are stored there.
 */
using System.Collections.Generic;
using UnityEngine;

public class HallOfHeroesAvatarGUI : AvatarGUI
{
    public GUI3DButton addButton;
    public GUI3DButton editButton;
    public GameObject heroLevelContainer;
    public GameObject gearStatsContainer;
    public GUI3DText gearStatsAmount;
    public GUI3DObject gearStatsIcon;

    private UpdateGUIPositionFromGO updateGuiPositionFromGo;
    private FortressHallOfHeroesAvatarGUI proxyAvatarGUI;
    private HallOfHeroesScreen mainMenuScreen;
    private int slot;
    private HeroData hero;

    protected override void Awake()
    {
        addButton.AddEventListener<GUI3DOnReleaseEvent>(OnAddButtonClick);
        editButton.AddEventListener<GUI3DOnReleaseEvent>(OnEditButtonClick);
    }

    protected override void OnDisable()
    {
    }

    public void SetHero(HallOfHeroesScreen mainMenuScreen, HeroData hero, int slot)
    {
        this.mainMenuScreen = mainMenuScreen;
        this.hero = hero;
        this.slot = slot;
        addButton.gameObject.SetActive(hero == null);
        editButton.gameObject.SetActive(hero != null);
        heroLevelContainer.SetActive(hero != null);
        if (hero != null)
        {
            // The hero's id and level, joined by a space.
            editButton.GetComponentInChildren<GUI3DText>().Text = hero.AvatarId + " " + hero.Level;
        }
        UpdateGear();
    }

    private void UpdateGear()
    {
        // The slot's gear shows its attribute and amount.
        List<string> gears = GameManager.Instance.LoginData.playerData.Squad.EquippedGearsIds;
        // Gear shows only for a filled slot inside the equipped list whose entry is set; slot 3
        // with two equipped ids shows none.
        GearEntry gear = (hero != null && slot < gears.Count && gears[slot] != null) ? GearMasterList.Instance.GetEntry(gears[slot]) : null;
        gearStatsContainer.SetActive(gear != null);
        // The attribute id followed by a plus and the amount: an amount of 5 reads as the id then
        // " +5".
        gearStatsAmount.Text = (gear != null) ? gear.AttributeId + " +" + gear.AttributeAmount : "";
    }

    public void ShowSelection()
    {
    }

    public void HideSelection()
    {
    }

    public void Select()
    {
        mainMenuScreen.SelectHero(hero, slot);
    }

    private void OnEditButtonClick(GUI3DOnReleaseEvent evt)
    {
        TutorialManager.Raise(TutorialEventType.HohSlotClick, slot.ToString());
        Select();
    }

    private void OnAddButtonClick(GUI3DOnReleaseEvent evt)
    {
        TutorialManager.Raise(TutorialEventType.HohSlotClick, slot.ToString());
        mainMenuScreen.AddHero(slot);
    }

    public void PlayAddedFromBarracksAnimation()
    {
    }
}
