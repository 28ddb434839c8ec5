public class SkillBuff : Skill
{
	private AttributeModifiers modifiers;

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
	}
}
