/*
 * Shows one hero's class name, six stats with their gear bonus and its skills, and steps through a
 * list of heroes. SetHero stores the hero and list in static fields and must come first, since
 * OnGui3dInit hides the tooltip and renders the stored hero. The next and previous buttons move
 * through the list with wrap-around, and the show and close buttons toggle a tooltip with the
 * hero's descriptions.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewHeroScreen : MonoBehaviour
{
	public const string GUI_NAME = "ViewHero";
	public GUI3DText heroClass;
	public AvatarGUI avatarGUI;
	public ViewHeroStat statArmor;
	public ViewHeroStat statBlock;
	public ViewHeroStat statCritical;
	public ViewHeroStat statDamage;
	public ViewHeroStat statDodge;
	public ViewHeroStat statLife;
	public GameObject skillActiveContainer;
	public GUI3DText skillActiveLevelText;
	public GUI3DObject skillActiveImage;
	public GUI3DLayout skillActiveLayout;
	public GUI3DText skillActiveGearText;
	public GUI3DText skillActiveNameText;
	public GameObject skillPassive1Container;
	public GUI3DText skillPassive1LevelText;
	public GUI3DObject skillPassive1Image;
	public GUI3DText skillPassive1NameText;
	public GUI3DLayout skillPassive1Layout;
	public GUI3DText skillPassive1GearText;
	public GameObject skillPassive2Container;
	public GUI3DText skillPassive2LevelText;
	public GUI3DObject skillPassive2Image;
	public GUI3DText skillPassive2NameText;
	public GUI3DLayout skillPassive2Layout;
	public GUI3DText skillPassive2GearText;
	public GUI3DPanel tooltipHeroPanel;
	public ViewHeroTooltipHero tooltipHero;
	public GUI3DButton[] tooltipHeroShowButtons;
	public GUI3DButton tooltipHeroCloseButton;
	public GUI3DButton nextHeroButton;
	public GUI3DButton prevHeroButton;
	[HideInInspector]
	public int skillActiveLevel;
	[HideInInspector]
	public int skillPassive1Level;
	[HideInInspector]
	public int skillPassive2Level;
	private GUI3D gui3d;
	/// <summary>
	/// Static and shared by every instance; the scroll handlers index into it, so it must be
	/// non-null and hold hero.
	/// </summary>
	private static List<HeroData> scrollableHeroes;
	private static HeroData hero;
	/// <summary>
	/// Only stores the values; a screen already showing keeps its old hero until a scroll click
	/// re-renders it.
	/// </summary>
	public static void SetHero(HeroData hero, List<HeroData> scrollableHeroes)
	{
		ViewHeroScreen.hero = hero;
		ViewHeroScreen.scrollableHeroes = scrollableHeroes;
	}

	public void Awake()
	{
		// All show buttons share one handler, so any of them opens the tooltip for the current
		// hero.
		foreach (GUI3DButton button in tooltipHeroShowButtons)
		{
			button.AddEventListener<GUI3DOnReleaseEvent>(OnShowTooltipHeroClick);
		}
		tooltipHeroCloseButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseTooltipHeroClick);
		nextHeroButton.AddEventListener<GUI3DOnReleaseEvent>(OnNextHeroClick);
		prevHeroButton.AddEventListener<GUI3DOnReleaseEvent>(OnPrevHeroClick);
	}

	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		tooltipHeroPanel.gameObject.SetActive(false);
		UpdateAvatar();
	}

	private void OnShowTooltipHeroClick(GUI3DOnReleaseEvent evt)
	{
		tooltipHero.Init(hero);
		tooltipHeroPanel.gameObject.SetActive(true);
	}

	private void OnNextHeroClick(GUI3DOnReleaseEvent evt)
	{
		// Wraps forward, so with 3 heroes index 2 goes to 0. A hero missing from the list gives
		// IndexOf -1 and so lands on index 0.
		hero = scrollableHeroes[(scrollableHeroes.IndexOf(hero) + 1) % scrollableHeroes.Count];
		UpdateAvatar();
	}

	private void OnPrevHeroClick(GUI3DOnReleaseEvent evt)
	{
		// Adds Count before subtracting so the dividend stays non-negative, since C#'s % keeps its
		// sign; with 3 heroes, index 0 gives (0+3-1)%3 = 2.
		hero = scrollableHeroes[(scrollableHeroes.IndexOf(hero) + scrollableHeroes.Count - 1) % scrollableHeroes.Count];
		UpdateAvatar();
	}

	private void OnCloseTooltipHeroClick(GUI3DOnReleaseEvent evt)
	{
		tooltipHeroPanel.gameObject.SetActive(false);
	}

	private void UpdateAvatar()
	{
		// The hero's stats from its entry and level, with its gear apart, and its skills.
		AvatarEntry entry = AvatarMasterList.Instance.GetEntry(hero.AvatarId);
		heroClass.Text = entry.Name;
		// Entry armor goes in first as an absolute modifier. Level base attributes follow only
		// when an entry exists for the key AvatarId_Level, so id A at level 5 reads "A_5".
		List<AttributeModifiers> modifiers = new List<AttributeModifiers> { new AttributeModifiers(new AttributeModifier[] {
			new AttributeModifier(AttributeDefinitions.ARMOR, entry.Armor, AttributeModifierMode.Absolute) }) };
		AvatarLevelEntry levelEntry = AvatarLevelMasterList.Instance.GetEntry(hero.AvatarId + "_" + hero.Level);
		if (levelEntry != null)
		{
			modifiers.Add(new AttributeModifiers(levelEntry.BaseAttributes));
		}
		List<AttributeModifiers> gear = GameManager.Instance.LoginData.playerData.Squad.GetGearModifiers(hero);
		foreach (ViewHeroStat stat in new ViewHeroStat[] { statArmor, statBlock, statCritical, statDamage, statDodge, statLife })
		{
			stat.Show(hero, modifiers, gear);
		}
		AvatarLevelParametersEntry levelParameters = AvatarLevelParametersMasterList.Instance.GetEntry(hero.Level.ToString());
		// A level without a parameters entry shows active skill level 0.
		skillActiveLevel = (levelParameters != null) ? levelParameters.ActiveSkillLevel : 0;
		// Each skill block is hidden when the entry has no such skill id; otherwise the id itself
		// is shown as the name.
		skillActiveContainer.SetActive(entry.ActiveSkillId != null);
		skillActiveNameText.Text = entry.ActiveSkillId;
		skillActiveLevelText.Text = skillActiveLevel.ToString();
		skillPassive1Container.SetActive(entry.PassiveSkill1Id != null);
		skillPassive1NameText.Text = entry.PassiveSkill1Id;
		skillPassive2Container.SetActive(entry.PassiveSkill2Id != null);
		skillPassive2NameText.Text = entry.PassiveSkill2Id;
	}

	private void UpdateSkillImage(GUI3DObject image, AvatarViewEntry entry, string skillId)
	{
	}
}
