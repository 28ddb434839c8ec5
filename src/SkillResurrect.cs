using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// On activation it lists the dead allies of the caster's team that can be resurrected. On cast it
/// spawns up to Quantity of them, in list order, at HealRate percent of health. The caster's death
/// clears the list. The target info marks every such ally as a buff.
/// </summary>
public class SkillResurrect : Skill
{
	private fint healthPercent;

	private int resurrectQuantity;

	private List<Avatar> resurrectedAvatars;

	private List<Avatar> resurrectableAvatars;

	protected override void OnAvatarDeath()
	{
		resurrectableAvatars.Clear();
	}

	protected override void OnActivated()
	{
		healthPercent = GetFint(SkillParameterType.HealRate);
		resurrectQuantity = GetFint(SkillParameterType.Quantity).ToInt();
		// A new list each activation, shared by every cast within it, so Quantity limits the whole
		// activation.
		resurrectedAvatars = new List<Avatar>();
		resurrectableAvatars = new List<Avatar>();
		foreach (Avatar ally in avatar.avatarsManager.Avatars) {
			if (ally.Team == avatar.Team && ally.IsAlive == false && ally.CanBeResurrected) {
				resurrectableAvatars.Add(ally);
			}
		}
	}

	protected override void OnCasted()
	{
		foreach (Avatar ally in resurrectableAvatars) {
			// Checked again at cast, so an ally already back alive since activation is skipped and
			// does not use up the quantity.
			if (resurrectedAvatars.Count < resurrectQuantity && ally.IsAlive == false) {
				ally.Spawn();
				ally.SetHealthPercent(healthPercent);
				resurrectedAvatars.Add(ally);
			}
		}
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		foreach (Avatar ally in avatar.avatarsManager.Avatars) {
			if (ally.Team == avatar.Team && ally.IsAlive == false && ally.CanBeResurrected) {
				SkillTarget skillTarget = new SkillTarget();
				skillTarget.target = ally;
				skillTarget.source = avatar;
				skillTarget.buffType = SkillTargetBuffType.Buff;
				targetInfo.Add(skillTarget);
			}
		}
	}
}
