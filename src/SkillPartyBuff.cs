/// <summary>
/// Adds its buff to every ally within the radius when cast. On deactivation it calls RemoveBuff
/// with that same object on every avatar of the caster's team, not only on those that got it.
/// </summary>
public class SkillPartyBuff : Skill
{
	private AttributeModifiers modifiers;

	protected override void OnCasted()
	{
		modifiers = GetAttributeModifiers(SkillParameterType.AttributesBuff);
		foreach (Avatar ally in GetAvatars(false, avatar.Position, GetFint(SkillParameterType.Radius))) {
			ally.AddBuff(modifiers);
		}
	}

	protected override void OnDeactivated()
	{
		foreach (Avatar ally in avatar.avatarsManager.Avatars) {
			if (ally.Team == avatar.Team) {
				ally.RemoveBuff(modifiers);
			}
		}
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, false, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Buff);
	}
}
