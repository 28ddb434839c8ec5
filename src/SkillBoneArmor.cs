/*
 * On cast, heals the caster by DamagePercent percent of its max health: 25 with a max of 400 heals
 * 100. The target info marks a buff around the caster with radius 0.
 */
using DeterministicSimulation;

public class SkillBoneArmor : Skill
{
	private fint damageAbsorption;

	private fint healthToAbsorb;

	protected override void OnCasted()
	{
		damageAbsorption = GetFint(SkillParameterType.DamagePercent);
		healthToAbsorb = avatar.MaxHealth * damageAbsorption / 100;
		avatar.Heal(healthToAbsorb);
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, false, avatar.Position, 0, SkillTargetBuffType.Buff);
	}
}
