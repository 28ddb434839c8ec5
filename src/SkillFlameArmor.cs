/*
 * Armour buff with two effects while active. Melee attackers may catch fire, at most once a second
 * and on a roll of Chance. Every two seconds a shockwave hits all enemies within two units of the
 * caster with base damage of the skill's element and tells the listener. The buff is added on cast
 * and removed on deactivation.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFlameArmor : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS = 1;

	private static fint TIME_BETWEEN_SHOCKWAVES = 2;

	private static fint FLAME_ARMOR_SHOCKWAVE_RADIUS = 2;

	private DamageElementType damageElementType;

	private fint damageAmount;

	private fint chance;

	private fint damageDuration;

	private fint lastHitTime;

	private AttributeModifiers modifiers;

	private fint nextShockwaveTime;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		damageElementType = GetDamageElementType();
		damageAmount = GetFint(SkillParameterType.DamageBase);
		chance = GetFint(SkillParameterType.Chance);
		damageDuration = GetFint(SkillParameterType.DamageDuration);
		modifiers = GetAttributeModifiers(SkillParameterType.AttributesBuff);
		avatar.AddBuff(modifiers);
		// The first shockwave comes two seconds after casting: a cast at 5 gives waves at 7, 9 and
		// 11.
		nextShockwaveTime = Time + TIME_BETWEEN_SHOCKWAVES;
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, FLAME_ARMOR_SHOCKWAVE_RADIUS, SkillTargetBuffType.Debuff);
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveBuff(modifiers);
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
		// lastHitTime changes only when the burn fires, so a failed roll lets the next melee hit
		// try again.
		if (attacker != null && damage.damageType == DamageType.Melee && Time >= lastHitTime + MIN_TIME_BETWEEN_ATTACKS && avatar.Roll(chance)) {
			lastHitTime = Time;
			attacker.StartElementalDamage(damageAmount, damageElementType, damageDuration, avatar);
		}
	}

	protected override void OnUpdate()
	{
		if (Time >= nextShockwaveTime) {
			// Adding to the scheduled time, not the current one, keeps the rhythm when updates run
			// late. There is at most one wave per update.
			nextShockwaveTime += TIME_BETWEEN_SHOCKWAVES;
			DoShockwaveDamage();
		}
	}

	private void DoShockwaveDamage()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, FLAME_ARMOR_SHOCKWAVE_RADIUS)) {
			Damage(enemy, CreateDamage(damageAmount, damageElementType));
		}
		if (listener != null) {
			// The listener is given the shockwave radius.
			listener.OnSkillTriggerEffect(this, FLAME_ARMOR_SHOCKWAVE_RADIUS);
		}
	}
}
