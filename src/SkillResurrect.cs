using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillResurrect : Skill
{
	private fint healthPercent;

	private int resurrectQuantity;

	/// <summary>
	/// resurrectedAvatars and resurrectableAvatars are per instance and null until assigned.
	/// </summary>
	private List<Avatar> resurrectedAvatars;

	private List<Avatar> resurrectableAvatars;

	protected override void OnAvatarDeath()
	{
	}

	protected override void OnActivated()
	{
	}

	protected override void OnCasted()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}
}
