using DeterministicSimulation;
using UnityEngine;

public class SkillHealParty : Skill
{
	private static fint TIME_BETWEEN_HEALS;

	private fint healRate;

	private fint nextHealTime;

	/// <summary>
	/// Runs once, at first use of the type.
	/// </summary>
	static SkillHealParty()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnActivated()
	{
	}

	protected override void OnUpdate()
	{
	}

	private void HealParty()
	{
	}
}
