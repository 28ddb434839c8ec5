/*
 * Charge skill. On cast it moves the caster towards its target in six steps, over at most
 * DASH_SPEED units, damaging and tossing enemies near its path and any it collides with. Each
 * enemy is hit at most once per dash. The static list of entities already hit is shared by all
 * dash skills and cleared at each cast.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillDash : Skill
{
	private static fint RADIUS = 1;

	private static fint DASH_SPEED = 6;

	private static int MOVE_ITERATIONS = 6;

	private static int RADIUS_CHECK_FRAME_SKIP = 2;

	private static List<WorldTransform> nearTransforms;

	private FVector2 moveFrom;

	private FVector2 moveTo;

	private fint skillTimeCounter;

	private int skipFrames;

	private fint damageAmount;

	protected static List<SimulationEntity> tmpEntitiesToIgnore = new List<SimulationEntity>();

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		WorldObject target = GetTarget();
		if (target != null) {
			AddTargets(targetInfo, true, target.Position, RADIUS, SkillTargetBuffType.Debuff);
		}
	}

	protected override void OnCasted()
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		WorldObject target = GetTarget();
		if (target == null) {
			return;
		}
		tmpEntitiesToIgnore.Clear();
		moveFrom = avatar.Position;
		FVector2 direction = target.Position - moveFrom;
		// The distance is capped: a target 10 away gives a 6-unit dash, and one 4 away gives a
		// 4-unit dash ending at it.
		moveTo = moveFrom + direction.normalized * fint.Min(direction.magnitude, DASH_SPEED);
		for (int i = 1; i <= MOVE_ITERATIONS; i++) {
			// Step i goes to i/6 of the way, so the third step reaches the halfway point.
			avatar.Entity.worldTransform.MoveTo(moveFrom + (moveTo - moveFrom) * ((fint) i / MOVE_ITERATIONS), DASH_SPEED);
			// With a skip of 2 and six increments per cast, the area check runs after steps 2, 4
			// and 6 of every dash.
			if (++skipFrames % RADIUS_CHECK_FRAME_SKIP == 0) {
				TossCloseAvatars();
			}
		}
		// One more check at the end point.
		TossCloseAvatars();
	}

	protected void TossAvatar(Avatar otherAvatar)
	{
		// Allies, dead avatars and avatars already hit during this dash are skipped.
		if (otherAvatar.Team == avatar.Team || otherAvatar.IsAlive == false || tmpEntitiesToIgnore.Contains(otherAvatar.Entity)) {
			return;
		}
		tmpEntitiesToIgnore.Add(otherAvatar.Entity);
		FVector2 direction = (otherAvatar.Position - moveFrom).normalized;
		Damage(otherAvatar, CreateDamage(damageAmount, DamageElementType.Normal));
		// Pushed one RADIUS further along the line from where the dash began.
		otherAvatar.Toss(otherAvatar.Position + direction * RADIUS, TossType.Floor, 1);
	}

	protected override void OnAvatarCollision(Avatar otherAvatar)
	{
		// Collisions go through the same checks, so a collided enemy already hit during the dash
		// is not hit again.
		TossAvatar(otherAvatar);
	}

	private void TossCloseAvatars()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, RADIUS)) {
			TossAvatar(enemy);
		}
	}
}
