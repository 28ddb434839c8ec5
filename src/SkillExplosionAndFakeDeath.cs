using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillExplosionAndFakeDeath : Skill
{
	private static fint RECOVER_TIME;

	private DamageElementType damageElementType;

	private fint damageAmount;

	private fint radius;

	private fint selfDamageHealthPercent;

	private bool selfDamageDone;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnActivated()
	{
	}

	protected override void OnCasted()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	private void DoSelfDamage()
	{
	}

	private void DoExplosionDamage()
	{
	}
}
