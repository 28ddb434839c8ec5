/*
 * From activation on, heals the caster by HealRate once every second, starting on the first
 * update. The next time advances by one second per heal, so there is at most one heal per update.
 */
using DeterministicSimulation;
using UnityEngine;

public class SkillRegenerate : Skill
{
	private static fint TIME_BETWEEN_HEALS;

	private fint healRate;

	private fint nextHealTime;

	static SkillRegenerate()
	{
		TIME_BETWEEN_HEALS = 1;
	}

	protected override void OnActivated()
	{
		healRate = GetFint(SkillParameterType.HealRate);
		nextHealTime = Time;
	}

	protected override void OnUpdate()
	{
		if (Time >= nextHealTime) {
			nextHealTime += TIME_BETWEEN_HEALS;
			avatar.Heal(healRate * TIME_BETWEEN_HEALS);
		}
	}
}
