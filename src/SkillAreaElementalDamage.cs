using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillAreaElementalDamage : Skill
{
	private static fint TIME_BETWEEN_CHECKS;

	private fint damageAmount;

	private fint damageDuration;

	private DamageElementType damageElementType;

	private fint checkTime;

	private fint radius;

	/// <summary>
	/// Per instance, unlike the static nearTransforms below.
	/// </summary>
	private List<Avatar> poisonedAvatars;

	/// <summary>
	/// Static, so every instance of this skill shares one list. Its contents are not per caster.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnUpdate()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	private void DoElementalDamage()
	{
	}
}
