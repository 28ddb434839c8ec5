/*
 * On activation, deals the base damage as a normal hit to the current target if it is an avatar;
 * any other target takes nothing. Deactivation sets the stored damage to zero.
 */
using DeterministicSimulation;

public class SkillSmite : Skill
{
	private fint damageBase;

	protected override void OnActivated()
	{
		damageBase = GetFint(SkillParameterType.DamageBase);
		Avatar target = GetTarget() as Avatar;
		if (target != null) {
			Damage(target, CreateDamage(damageBase, DamageElementType.Normal));
		}
	}

	protected override void OnDeactivated()
	{
		damageBase = 0;
	}
}
