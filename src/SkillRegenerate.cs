using DeterministicSimulation;
using UnityEngine;

public class SkillRegenerate : Skill
{
	private static fint TIME_BETWEEN_HEALS;

	private fint healRate;

	private fint nextHealTime;

	/// <summary>
	/// Runs once, at first use of the type.
	/// </summary>
	static SkillRegenerate()
	{
	}

	protected override void OnActivated()
	{
	}

	protected override void OnUpdate()
	{
	}
}
