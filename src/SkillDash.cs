using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillDash : Skill
{
	private static fint RADIUS;

	private static fint DASH_SPEED;

	private static int MOVE_ITERATIONS;

	private static int RADIUS_CHECK_FRAME_SKIP;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	private FVector2 moveFrom;

	private FVector2 moveTo;

	private fint skillTimeCounter;

	private int skipFrames;

	private fint damageAmount;

	/// <summary>
	/// Protected static, so this class and all its subclasses share one list.
	/// </summary>
	protected static List<SimulationEntity> tmpEntitiesToIgnore;

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnCasted()
	{
	}

	protected void TossAvatar(Avatar otherAvatar)
	{
	}

	protected override void OnAvatarCollision(Avatar otherAvatar)
	{
	}

	private void TossCloseAvatars()
	{
	}
}
