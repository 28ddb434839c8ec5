/*
 * Carries everything Avatar.OnInit reads to set up one avatar. This covers entries for a primary
 * and a secondary weapon, up to three skills with their levels, extra modifiers, team, type,
 * quality, numbering and flags. A null modifier set and a missing secondary weapon entry are both
 * accepted. The type defaults to BOT.
 */
using DeterministicSimulation;

public class AvatarParameters : WorldObjectParameters
{
	public WeaponEntry weaponEntry;
	public WeaponLevelEntry weaponLevelEntry;
	public WeaponViewEntry weaponViewEntry;
	public WeaponEntry secondaryWeaponEntry;
	public WeaponLevelEntry secondaryWeaponLevelEntry;
	public WeaponViewEntry secondaryWeaponViewEntry;

	public AttributeModifiers attributeModifiers = null;

	public SkillEntry activeSkill = null;
	public int activeSkillLevel = 0;
	public SkillEntry passiveSkill1 = null;
	public int passiveSkill1Level = 0;
	public SkillEntry passiveSkill2 = null;
	public int passiveSkill2Level = 0;	

	public HeroQuality quality;
	public AvatarTeam team;
	public AvatarType type = AvatarType.BOT;

	public int avatarNumber;

	public fint rotationSpeed = 8;

	public AvatarEntry avatarEntry;
	public AvatarLevelEntry avatarLevelEntry;
	public AvatarViewEntry avatarViewEntry;

	public bool automaticSkillActivation = false;
	public int id;
	public bool playSpawnAnimation = true;
	public bool isResurrection = false;
}
