/*
 * Turns an avatar's list of modifier sets into cached stat values. Update walks the whole list
 * once per stat code, summing absolute and percent modifiers separately, and stores the results in
 * fields that the getters expose. Only a few getters multiply a value by its multiplier when read.
 * Each stat is clamped to the limits of its AttributeDefinition, and a stat with no modifiers
 * takes that definition's default. Slowdown is read from the owning avatar during Update, so
 * Update must run again whenever the slowdown state changes.
 */
using System.Collections.Generic;
using DeterministicSimulation;

public class AvatarAttributes
{
	/// <summary>
	/// These start values only matter until the first Update overwrites them.
	/// </summary>
	protected fint walkSpeed = 0;
	protected fint avatarSpeedMultiplier = fint.One;
	protected fint avatarSpeedMultiplierSlowDown = fint.One;
	protected fint sprintSpeed = 0;
	protected fint dodgeChance = 0;

	protected fint armor = 0;
	protected fint magicArmor = 0;
	protected fint fireArmor = 0;
	protected fint iceArmor = 0;
	protected fint lightningArmor = 0;
	protected fint poisonArmor = 0;

	protected fint meleeDamage = 0;
	protected fint meleeDamageMultiplier;
	protected fint rangedDamage = 0;
	protected fint rangedDamageMultiplier;
	protected fint rangedRangeMultiplier;
	protected fint criticalDamageChance = 0;
	protected fint criticalDamageChanceMultiplier;
	protected fint criticalDamageMultiplier;
	protected fint floorCriticalDamageMultiplier;
	protected fint splashDamageRadius;
	protected fint splashDamageRadiusMultiplier;
	
	protected fint absorptionChance;
	protected fint lifeSteal;

	protected fint hitChance = 0;
	protected fint ignoreArmorChance = 0;
	protected fint coverChance;
	protected fint luckChance;
	protected fint blockMeleeChance;
	protected fint blockRangedChance;

	protected fint focusChance;

	protected int maxComboAttacks;
	protected int maxRangedMultishots;
	protected bool rangedMultishotRandomizeTargets;

	protected fint knockdownTimeMultiplier;
	protected fint fieldOfViewWhileShootingAndWalking;

	protected fint jumpIntoBattle;

	protected int skillIncrement;
	protected fint stunChance;
	protected fint knockdownChance;
	protected fint slowdownChance;
	protected fint tossChance;

	protected fint resistFearChance;
	protected fint resistPoisonChance;
	protected fint resistSlowdownChance;
	protected fint resistFreezeChance;
	protected fint rangedDeflectChance;

	protected fint rangedBounceChance;

	protected fint avatarStaminaConsumptionMultiplier;

	/// <summary>
	/// The owner, read only for its slowdown state. A null owner counts as not slowed.
	/// </summary>
	Avatar avatar;	

	/// <summary>
	/// A slowed-down avatar walks at this share of its speed.
	/// </summary>
	static fint SLOWDOWN_SPEED_MULTIPLIER = fint.half;

	public AvatarAttributes(Avatar avatar)
	{
		this.avatar = avatar;
	}
    
	public fint WalkSpeed { get { return walkSpeed; } }
	/// <summary>
	/// A speed multiplier of 1.2 while slowed gives 0.6.
	/// </summary>
	public fint SpeedMultiplier { get { return avatarSpeedMultiplier * avatarSpeedMultiplierSlowDown; } }
	public fint DodgeChance { get { return dodgeChance; } }
	public fint MeleeDamage { get { return meleeDamage; } }
	public fint MeleeDamageMultiplier { get { return meleeDamageMultiplier; } }
	public fint RangedDamage { get { return rangedDamage; } }
	public fint RangedDamageMultiplier { get { return rangedDamageMultiplier; } }
	public fint RangedRangeMultiplier { get { return rangedRangeMultiplier; } }
	/// <summary>
	/// A chance of 10 with a +50 percent modifier gives 10 times 1.5, which is 15.
	/// </summary>
	public fint CriticalDamageChance { get { return criticalDamageChance * criticalDamageChanceMultiplier; } }
	public fint CriticalDamageMultiplier { get { return criticalDamageMultiplier; } }
	public fint FloorCriticalDamageMultiplier { get { return floorCriticalDamageMultiplier; } }
	public fint SplashDamageRadius { get { return splashDamageRadius * splashDamageRadiusMultiplier; } }
	public fint AbsorptionChance { get { return absorptionChance; } }
	public fint LifeSteal { get { return lifeSteal; } }
	public fint HitChance { get { return hitChance; } }
	public fint IgnoreArmorChance { get { return ignoreArmorChance; } }
	public fint BlockMeleeChance { get { return blockMeleeChance; } }
	public fint BlockRangedChance { get { return blockRangedChance; } }
	public fint KnockdownTimeMultiplier { get { return knockdownTimeMultiplier; } }
	public fint StunChance { get { return stunChance; } }
	public fint KnockdownChance { get { return knockdownChance; } }
	public fint SlowdownChance { get { return slowdownChance; } }
	public fint TossChance { get { return tossChance; } }
	public fint ResistFearChance { get { return resistFearChance; } }
	public fint ResistPoisonChance { get { return resistPoisonChance; } }
	public fint ResistSlowdownChance { get { return resistSlowdownChance; } }
	public fint ResistFreezeChance { get { return resistFreezeChance; } }
	public fint RangedDeflectChance { get { return rangedDeflectChance; } }
	public fint RangedBounceChance { get { return rangedBounceChance; } }
	public fint StaminaConsumptionMultiplier { get { return avatarStaminaConsumptionMultiplier; } }
	public int MaxRangedMultishots { get { return maxRangedMultishots; } }

	/// <summary>
	/// Fear and bleed damage meet the magic armor.
	/// </summary>
	public fint GetArmor(DamageElementType damageElementType)
	{
		switch (damageElementType) {
			case DamageElementType.Normal: return armor;
			case DamageElementType.Poison: return poisonArmor;
			case DamageElementType.Fire: return fireArmor;
			case DamageElementType.Ice: return iceArmor;
			case DamageElementType.Lightning: return lightningArmor;
			default: return magicArmor;
		}
	}

	/// <summary>
	/// Recomputes every stat from scratch. Avatar calls it after any change to the modifiers or the
	/// slowdown timer.
	/// </summary>
	public void Update(List<AttributeModifiers> attributeModifiers)
	{
		var m = attributeModifiers;
		fint percent;
		walkSpeed = Compute(m, AttributeDefinitions.SPEED);
		avatarSpeedMultiplier = Compute(m, AttributeDefinitions.AVATAR_SPEED_MULTIPLIER);
		// The slowdown halving is not a modifier, so it does not go through clamping.
		avatarSpeedMultiplierSlowDown = (avatar != null && avatar.IsSlowedDown) ? SLOWDOWN_SPEED_MULTIPLIER : fint.One;
		sprintSpeed = Compute(m, AttributeDefinitions.SPRINT_SPEED);
		dodgeChance = Compute(m, AttributeDefinitions.DODGE_CHANCE);

		armor = Compute(m, AttributeDefinitions.ARMOR);
		magicArmor = Compute(m, AttributeDefinitions.MAGIC_ARMOR);
		fireArmor = Compute(m, AttributeDefinitions.FIRE_ARMOR);
		iceArmor = Compute(m, AttributeDefinitions.ICE_ARMOR);
		lightningArmor = Compute(m, AttributeDefinitions.LIGHTNING_ARMOR);
		poisonArmor = Compute(m, AttributeDefinitions.POISON_ARMOR);

		// Damage and critical chance keep their percent modifiers apart, as multipliers.
		meleeDamage = Sum(m, AttributeDefinitions.MELEE_DAMAGE, out percent);
		// +25 percent gives 1.25. Only the absolute part above was clamped.
		meleeDamageMultiplier = fint.One + percent / 100;
		rangedDamage = Sum(m, AttributeDefinitions.RANGED_DAMAGE, out percent);
		rangedDamageMultiplier = fint.One + percent / 100;
		criticalDamageChance = Sum(m, AttributeDefinitions.CRITICAL_DAMAGE_CHANCE, out percent);
		criticalDamageChanceMultiplier = fint.One + percent / 100;
		rangedRangeMultiplier = Compute(m, AttributeDefinitions.RANGED_RANGE_MULTIPLIER);
		criticalDamageMultiplier = Compute(m, AttributeDefinitions.CRITICAL_DAMAGE_MULTIPLIER);
		floorCriticalDamageMultiplier = Compute(m, AttributeDefinitions.FLOOR_CRITICAL_DAMAGE_MULTIPLIER);
		splashDamageRadius = Compute(m, AttributeDefinitions.SPLASH_DAMAGE_RADIUS);
		splashDamageRadiusMultiplier = Compute(m, AttributeDefinitions.SPLASH_DAMAGE_RADIUS_MULTIPLIER);

		absorptionChance = Compute(m, AttributeDefinitions.ABSORPTION_CHANCE);
		lifeSteal = Compute(m, AttributeDefinitions.LIFESTEAL);

		hitChance = Compute(m, AttributeDefinitions.ACCURACY);
		ignoreArmorChance = Compute(m, AttributeDefinitions.IGNORE_ARMOR_CHANCE);
		coverChance = Compute(m, AttributeDefinitions.COVER_CHANCE);
		luckChance = Compute(m, AttributeDefinitions.LUCK);
		blockMeleeChance = Compute(m, AttributeDefinitions.MELEE_BLOCK_CHANCE);
		blockRangedChance = Compute(m, AttributeDefinitions.RANGED_BLOCK_CHANCE);

		focusChance = Compute(m, AttributeDefinitions.FOCUS_CHANCE);

		// The combo, multishot and skill increment counts are computed as fint and converted to
		// int.
		maxComboAttacks = Compute(m, AttributeDefinitions.COMBO_ATTACKS).ToInt();
		maxRangedMultishots = Compute(m, AttributeDefinitions.RANGED_MULTISHOTS).ToInt();
		// Any positive value turns target randomizing on.
		rangedMultishotRandomizeTargets = Compute(m, AttributeDefinitions.RANGED_MULTISHOT_RANDOMIZE_TARGETS) > 0;

		knockdownTimeMultiplier = Compute(m, AttributeDefinitions.KNOCKDOWN_TIME_MULTIPLIER);
		fieldOfViewWhileShootingAndWalking = Compute(m, AttributeDefinitions.FOV_SHOOT_WALK);

		jumpIntoBattle = Compute(m, AttributeDefinitions.JUMP_INTO_BATTLE);

		skillIncrement = Compute(m, AttributeDefinitions.SKILL_INCREMENT).ToInt();
		stunChance = Compute(m, AttributeDefinitions.STUN_CHANCE);
		knockdownChance = Compute(m, AttributeDefinitions.KNOCKDOWN_CHANCE);
		slowdownChance = Compute(m, AttributeDefinitions.SLOWDOWN_CHANCE);
		tossChance = Compute(m, AttributeDefinitions.TOSS_CHANCE);

		resistFearChance = Compute(m, AttributeDefinitions.RESIST_FEAR_CHANCE);
		resistPoisonChance = Compute(m, AttributeDefinitions.RESIST_POISON_CHANCE);
		resistSlowdownChance = Compute(m, AttributeDefinitions.RESIST_SLOWDOWN_CHANCE);
		resistFreezeChance = Compute(m, AttributeDefinitions.RESIST_FREEZE_CHANCE);
		rangedDeflectChance = Compute(m, AttributeDefinitions.RANGED_DEFLECT_CHANCE);

		rangedBounceChance = Compute(m, AttributeDefinitions.RANGED_BOUNCE_CHANCE);

		avatarStaminaConsumptionMultiplier = Compute(m, AttributeDefinitions.AVATAR_STAMINA_CONSUMPTION_MULTIPLIER);
	}

	/// <summary>
	/// Uses the definition's default as the base value.
	/// </summary>
	static fint Compute(List<AttributeModifiers> attributeModifiers, string code)
	{
		return Compute(attributeModifiers, code, AttributeDefinitions.Get(code).DefaultValue);
	}

	/// <summary>
	/// Adds the code's absolute modifiers to the base value, scales the sum by its percent
	/// modifiers and clamps it to the code's limits.
	/// </summary>
	public static fint Compute(List<AttributeModifiers> attributeModifiers, string code, fint baseValue)
	{
		// Base 5 with +3 absolute and +50 percent: 8 plus 4 gives 12, which is then clamped.
		fint percent;
		fint value = Sum(attributeModifiers, code, baseValue, out percent);
		return Clamp(code, value + value * percent / 100);
	}

	/// <summary>
	/// Only the absolute sum is clamped here; percent is returned raw for the caller to use as a
	/// multiplier.
	/// </summary>
	static fint Sum(List<AttributeModifiers> attributeModifiers, string code, out fint percent)
	{
		return Clamp(code, Sum(attributeModifiers, code, AttributeDefinitions.Get(code).DefaultValue, out percent));
	}

	static fint Sum(List<AttributeModifiers> attributeModifiers, string code, fint absolute, out fint percent)
	{
		// Sets are read in list order, but the result does not depend on order because both parts
		// are plain sums.
		percent = 0;
		foreach (AttributeModifiers modifiers in attributeModifiers) {
			// Null sets, and sets without modifiers, are skipped.
			if (modifiers == null || modifiers.Modifiers == null) {
				continue;
			}
			foreach (AttributeModifier modifier in modifiers.Modifiers) {
				if (modifier.code != code) {
					continue;
				}
				if (modifier.mode == AttributeModifierMode.Percent) {
					percent += modifier.value;
				} else {
					absolute += modifier.value;
				}
			}
		}
		return absolute;
	}

	/// <summary>
	/// With limits 0 and 100, 130 becomes 100 and -5 becomes 0.
	/// </summary>
	static fint Clamp(string code, fint value)
	{
		AttributeDefinition definition = AttributeDefinitions.Get(code);
		return fint.Min(fint.Max(value, definition.MinValue), definition.MaxValue);
	}
}
