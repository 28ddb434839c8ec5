/*
 * On cast, switches the caster to its default weapon if that is not a melee weapon and adds the
 * dynamic attribute modifiers. While active, each ranged attack that hits also applies its damage
 * to other avatars within weapon range, up to the caster's MaxRangedMultishots.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillMultishot : Skill
{
	private AttributeModifiers modifiers;

	private List<Avatar> opponents;

	protected override void OnCasted()
	{
		TrySwitchToRanged();
		modifiers = GetAttributeModifiers(SkillParameterType.Attributes);
		avatar.AddDynamicAttributeModifiers(modifiers);
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveDynamicAttributeModifiers(modifiers);
	}

	protected void TrySwitchToRanged()
	{
		Weapon weapon = avatar.DefaultWeapon;
		if (weapon.DefaultParameters.WeaponType != WeaponType.Melee) {
			avatar.SetActiveWeapon(weapon);
			avatar.SetActiveWeaponParameters(weapon.DefaultParameters);
		}
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, avatar.DefaultWeapon.Range, SkillTargetBuffType.Debuff);
	}

	protected override void OnWeaponAttack(AttackInfo attackInfo, DamageInfo damage)
	{
		// Melee weapons and missed attacks add no extra shots.
		if (avatar.ActiveWeapon.isMeleeWeapon || attackInfo.hitTarget == false) {
			return;
		}
		opponents = GetAvatars(true, avatar.Position, avatar.ActiveWeapon.Range);
		// The main target is taken out so it is not hit twice. A target that is not an avatar
		// removes nothing.
		opponents.Remove(attackInfo.target.TargetWorldObject as Avatar);
		// With five others in range and a limit of 3, the first three in list order are hit, all
		// with the same damage object.
		for (int i = 0; i < opponents.Count && i < avatar.Attributes.MaxRangedMultishots; i++) {
			Damage(opponents[i], damage);
		}
	}
}
