public class SkillPartyBuff : Skill
{
	private AttributeModifiers modifiers;

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}
}
