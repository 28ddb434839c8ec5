/*
 * On-hit skill. Each time the caster hits a living enemy, at most once a second and after a roll
 * on Chance, it starts elemental damage of the skill's element, amount and duration on that enemy.
 */
using DeterministicSimulation;
using UnityEngine;

public class SkillElementalDamage : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS;

	private fint damageAmount;

	private fint chance;

	private fint damageDuration;

	private fint lastHitTime;

	private DamageElementType damageElementType;

	static SkillElementalDamage()
	{
		MIN_TIME_BETWEEN_ATTACKS = 1;
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		chance = GetFint(SkillParameterType.Chance);
		damageDuration = GetFint(SkillParameterType.DamageDuration);
		damageElementType = GetDamageElementType();
		// lastHitTime is set only when the effect fires, so a failed roll does not start the
		// one-second wait.
		if (enemy.IsAlive && Time >= lastHitTime + MIN_TIME_BETWEEN_ATTACKS && avatar.Roll(chance)) {
			lastHitTime = Time;
			enemy.StartElementalDamage(damageAmount, damageElementType, damageDuration, avatar);
		}
	}
}
