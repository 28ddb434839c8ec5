using System.Collections.Generic;
using UnityEngine;

public class ViewHeroScreen : MonoBehaviour
{
	/// <summary>
	/// Name this screen is registered under in the GUI system.
	/// </summary>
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
	/// <summary>
	/// Set at runtime rather than in the Inspector, so it is hidden there.
	/// </summary>
	[HideInInspector]
	public int skillActiveLevel;
	[HideInInspector]
	public int skillPassive1Level;
	[HideInInspector]
	public int skillPassive2Level;
	private GUI3D gui3d;
	/// <summary>
	/// Static, so the hero list chosen by SetHero stays set across instances of the screen until
	/// SetHero is called again.
	/// </summary>
	private static List<HeroData> scrollableHeroes;
	private static HeroData hero;
	/// <summary>
	/// Stores the hero to show and the list that the next and previous buttons step through.
	/// </summary>
	public static void SetHero(HeroData hero, List<HeroData> scrollableHeroes)
	{
	}

	public void Awake()
	{
	}

	private void OnGui3dInit(GUI3D g)
	{
	}

	private void OnShowTooltipHeroClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnNextHeroClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnPrevHeroClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnCloseTooltipHeroClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void UpdateAvatar()
	{
	}

	/// <summary>
	/// Shows the skill identified by skillId, looked up through the given avatar entry.
	/// </summary>
	private void UpdateSkillImage(GUI3DObject image, AvatarViewEntry entry, string skillId)
	{
	}
}
