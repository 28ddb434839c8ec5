using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillBlink : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS;

	private DamageElementType damageElementType;

	private AttributeModifiers modifiers;

	private fint damageDuration;

	private fint damageAmount;

	private fint lastHitTime;

	private fint radius;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnDeactivated()
	{
	}

	protected override void OnCasted()
	{
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
	}

	protected override void OnUpdate()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}
}
