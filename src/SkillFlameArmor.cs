using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFlameArmor : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS;

	private static fint TIME_BETWEEN_SHOCKWAVES;

	private static fint FLAME_ARMOR_SHOCKWAVE_RADIUS;

	private DamageElementType damageElementType;

	private fint damageAmount;

	private fint chance;

	private fint damageDuration;

	private fint lastHitTime;

	private AttributeModifiers modifiers;

	private fint nextShockwaveTime;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
	}

	protected override void OnUpdate()
	{
	}

	private void DoShockwaveDamage()
	{
	}
}
