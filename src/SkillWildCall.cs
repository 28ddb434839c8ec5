/*
 * Buff that grows with allies of listed kinds. About once a second it counts the living allies of
 * the caster's team, excluding the caster, whose avatar id is in the AvatarIds list. When the
 * count changes, it replaces its buff with one adding DamagePercent times that count to melee and
 * ranged damage.
 */
using DeterministicSimulation;

public class SkillWildCall : Skill
{
	private int lastSameClassAmount;

	private string[] avatarIds;

	private AttributeModifiers modifiers;

	private fint nextValidationTime;

	private fint damagePercent;

	protected override void OnActivated()
	{
		// The parameter's min value holds the ids as comma-separated text, split into an array.
		avatarIds = ((string) entry.GetParameter(SkillParameterType.AvatarIds).min).Split(',');
		damagePercent = GetFint(SkillParameterType.DamagePercent);
		lastSameClassAmount = 0;
		nextValidationTime = Time;
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveBuff(modifiers);
		modifiers = null;
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, false, avatar.Position, 0, SkillTargetBuffType.Buff);
	}

	protected override void OnUpdate()
	{
		if (Time < nextValidationTime) {
			return;
		}
		nextValidationTime = Time + 1;
		int sameClassAmount = 0;
		foreach (Avatar ally in avatar.avatarsManager.Avatars) {
			if (ally != avatar && ally.Team == avatar.Team && ally.IsAlive && System.Array.IndexOf(avatarIds, ally.AvatarEntry.Id) >= 0) {
				sameClassAmount++;
			}
		}
		// The null check forces a buff on the first update, even when the count is 0.
		if (sameClassAmount != lastSameClassAmount || modifiers == null) {
			lastSameClassAmount = sameClassAmount;
			// The previous buff, null on the first run, is removed before the new one is added.
			avatar.RemoveBuff(modifiers);
			// With 10 percent and 3 such allies, both damage attributes get 30 percent.
			fint percent = damagePercent * sameClassAmount;
			modifiers = new AttributeModifiers(new AttributeModifier[] {
				new AttributeModifier(AttributeDefinitions.MELEE_DAMAGE, percent, AttributeModifierMode.Percent),
				new AttributeModifier(AttributeDefinitions.RANGED_DAMAGE, percent, AttributeModifierMode.Percent) });
			avatar.AddBuff(modifiers);
		}
	}
}
