/*
 * From activation on, heals allies within the radius around the caster once a second, starting on
 * the first update.
 */
using DeterministicSimulation;
using UnityEngine;

public class SkillHealParty : Skill
{
	private static fint TIME_BETWEEN_HEALS;

	private fint healRate;

	private fint nextHealTime;

	static SkillHealParty()
	{
		TIME_BETWEEN_HEALS = 1;
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, false, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Buff);
	}

	protected override void OnActivated()
	{
		healRate = GetFint(SkillParameterType.HealRate);
		nextHealTime = Time;
	}

	protected override void OnUpdate()
	{
		if (Time >= nextHealTime) {
			// Advancing from the scheduled time keeps a one-second rhythm, with at most one heal
			// per update.
			nextHealTime += TIME_BETWEEN_HEALS;
			HealParty();
		}
	}

	private void HealParty()
	{
		// The radius is read again at each heal rather than stored.
		foreach (Avatar ally in GetAvatars(false, avatar.Position, GetFint(SkillParameterType.Radius))) {
			// HealRate per second times one second, so a rate of 15 heals 15 each tick.
			ally.Heal(healRate * TIME_BETWEEN_HEALS);
		}
	}
}
