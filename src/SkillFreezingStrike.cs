using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFreezingStrike : Skill
{
	private fint damageAmount;

	private DamageElementType damageElementType;

	private fint checkTime;

	private fint radius;

	private fint chance;

	private WorldObject target;

	private FVector2 targetPosition;

	private fint damageDuration;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnActivated()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnCasted()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	private void DoFreezeDamage()
	{
	}
}
