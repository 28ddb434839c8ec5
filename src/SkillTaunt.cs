/*
 * While active, the caster forces enemies within the radius to target it, on cast and on every
 * update. Any living attacker that hits it is forced to target it too. The buff is added on cast
 * and removed on deactivation.
 */
using System.Collections.Generic;
using DeterministicSimulation;

public class SkillTaunt : Skill
{
	private AvatarsManager avatarsManager;

	private AttributeModifiers modifiers;

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
	}

	protected override void OnCasted()
	{
		// The manager is stored at cast because TauntEnemies uses it on every update.
		avatarsManager = avatar.avatarsManager;
		modifiers = GetAttributeModifiers(SkillParameterType.AttributesBuff);
		avatar.AddBuff(modifiers);
		TauntEnemies();
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveBuff(modifiers);
	}

	protected override void OnUpdate()
	{
		TauntEnemies();
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
		if (attacker != null && attacker.IsAlive) {
			attacker.ForceTarget(avatar);
		}
	}

	private void TauntEnemies()
	{
		// A new list on each call, filled by the avatars manager with the enemies within the
		// radius read at that moment.
		List<Avatar> enemies = new List<Avatar>();
		avatarsManager.GetAvatarsInRadius(avatar, true, avatar.Position, GetFint(SkillParameterType.Radius), enemies);
		foreach (Avatar enemy in enemies) {
			enemy.ForceTarget(avatar);
		}
	}
}
