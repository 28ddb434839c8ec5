/*
 * Per-level hero tuning: XP thresholds, fint multipliers, one multiplier and one
 * evolution-requirement collection for each quality from Q1 to Q5, recovery time, sacrifice cost,
 * loot amounts and skill levels.
 */
using DeterministicSimulation;
using System;

[Serializable]
public class AvatarLevelParametersEntry : MasterListEntry
{
	/// <summary>
	/// These four names are const, so the compiler bakes their values into the assemblies that use
	/// them, and a change needs those assemblies rebuilt.
	/// </summary>
	public const string EVOLUTION_REQUIREMENT_QUANTITY = "quantity";
	public const string EVOLUTION_REQUIREMENT_CLASS = "class";
	public const string EVOLUTION_REQUIREMENT_QUALITY = "quality";
	public const string EVOLUTION_REQUIREMENT_LEVEL = "level";
	public HeroEvolution Evolution;
	public int NextLevelXp;
	public int XpPerFight;
	/// <summary>
	/// Private, and no member of this class exposes these three, unlike the public per-quality
	/// multipliers below.
	/// </summary>
	private fint DamageMultiplier;
	private fint HealthMultiplier;
	private fint ArmorMultiplier;
	public fint MultiplierQ1;
	public fint MultiplierQ2;
	public fint MultiplierQ3;
	public fint MultiplierQ4;
	public fint MultiplierQ5;
	public int RecoveryTimeMinutes;
	public int SacrificeCost;
	public int LootGold;
	public int LootResources;
	public KeyValueCollection EvolutionRequirementsQ1;
	public KeyValueCollection EvolutionRequirementsQ2;
	public KeyValueCollection EvolutionRequirementsQ3;
	public KeyValueCollection EvolutionRequirementsQ4;
	public KeyValueCollection EvolutionRequirementsQ5;
	public int ActiveSkillLevel
	{
		get;
		protected set;
	}
	public int PassiveSkill1Level
	{
		get;
		protected set;
	}
	public int PassiveSkill2Level
	{
		get;
		protected set;
	}
}
