/*
 * On activation it reads its parameters and arms the self-damage. On cast the caster loses
 * SelfDamageHealthPercent of its current health, ignoring defences, and is knocked down for two
 * seconds. Then every enemy within the radius takes the explosion damage.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillExplosionAndFakeDeath : Skill
{
	private static fint RECOVER_TIME = 2;

	private DamageElementType damageElementType;

	private fint damageAmount;

	private fint radius;

	private fint selfDamageHealthPercent;

	private bool selfDamageDone;

	private static List<WorldTransform> nearTransforms;

	protected override void OnActivated()
	{
		damageElementType = GetDamageElementType();
		damageAmount = GetFint(SkillParameterType.DamageBase);
		radius = GetFint(SkillParameterType.Radius);
		selfDamageHealthPercent = GetFint(SkillParameterType.SelfDamageHealthPercent);
		// Re-armed on each activation, so each activation costs health once however often it is
		// cast.
		selfDamageDone = false;
	}

	protected override void OnCasted()
	{
		DoSelfDamage();
		DoExplosionDamage();
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
	}

	private void DoSelfDamage()
	{
		if (selfDamageDone) {
			return;
		}
		selfDamageDone = true;
		// A percentage of current health, not max health: 50 with 300 health left deals 150.
		DamageInfo damage = CreateDamage(avatar.Health * selfDamageHealthPercent / 100, damageElementType);
		damage.selfInflicted = true;
		damage.ignoreAllDefenses = true;
		// No attacker is passed for this self-inflicted hit.
		avatar.Damage(damage, FVector2.zero, null);
		avatar.KnockDown(RECOVER_TIME);
	}

	private void DoExplosionDamage()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, radius)) {
			Damage(enemy, CreateDamage(damageAmount, damageElementType));
		}
	}
}
