/*
 * Describes one avatar type: its text, AvatarType and FactionType, Health and Armor as
 * deterministic fint values, flags, tags, FamilyKey and the ids of its skills and weapons. Every
 * property has a protected setter, so only this class or a subclass can fill it. The public
 * SkillEntry and WeaponEntry fields sit beside the id properties, and any code may assign them.
 */
using DeterministicSimulation;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class AvatarEntry : MasterListEntry
{
	/// <summary>
	/// Static, so one value is shared by all avatars; with no initializer it is null until
	/// assigned.
	/// </summary>
	public static string SOUL_SUFFIX;
	public SkillEntry ActiveSkill;
	public SkillEntry PassiveSkill1;
	public SkillEntry PassiveSkill2;
	public WeaponEntry Weapon;
	public string Name
	{
		get;
		protected set;
	}
	public string Description
	{
		get;
		protected set;
	}
	public string TacticsDescription
	{
		get;
		protected set;
	}
	public AvatarType AvatarType
	{
		get;
		protected set;
	}
	public FactionType FactionType
	{
		get;
		protected set;
	}
	public bool SacrificeOnly
	{
		get;
		protected set;
	}
	public string ActiveSkillId
	{
		get;
		protected set;
	}
	public string PassiveSkill1Id
	{
		get;
		protected set;
	}
	public string PassiveSkill2Id
	{
		get;
		protected set;
	}
	public string WeaponId
	{
		get;
		protected set;
	}
	/// <summary>
	/// A second weapon id; unlike WeaponId, it has no matching WeaponEntry field.
	/// </summary>
	public string WeaponMeleeId
	{
		get;
		protected set;
	}
	/// <summary>
	/// Health and Armor use fint from DeterministicSimulation rather than a float type.
	/// </summary>
	public fint Health
	{
		get;
		protected set;
	}
	public fint Armor
	{
		get;
		protected set;
	}
	public bool CanBeTossed
	{
		get;
		protected set;
	}
	public bool CanBeScared
	{
		get;
		protected set;
	}
	public bool IsBoss
	{
		get;
		protected set;
	}
	public HeroNameType NameType
	{
		get;
		protected set;
	}
	/// <summary>
	/// Stays null until a setter runs, so callers reading Tags should expect null.
	/// </summary>
	public string[] Tags
	{
		get;
		protected set;
	}

	public string FamilyKey
	{
		get;
		protected set;
	}
}
