public class SkillAttributeModifier : Skill
{
	private AttributeModifiers modifiers;

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}
}
