using System.Collections.Generic;
using UnityEngine;

public class SkillMultishot : Skill
{
	private AttributeModifiers modifiers;

	/// <summary>
	/// Per-instance list, so each caster keeps its own opponents.
	/// </summary>
	private List<Avatar> opponents;

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected void TrySwitchToRanged()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnWeaponAttack(AttackInfo attackInfo, DamageInfo damage)
	{
	}
}
