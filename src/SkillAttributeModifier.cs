/// <summary>
/// Adds its Attributes modifiers to the caster as dynamic attribute modifiers when cast, and
/// removes the same object on deactivation.
/// </summary>
public class SkillAttributeModifier : Skill
{
	private AttributeModifiers modifiers;

	protected override void OnCasted()
	{
		modifiers = GetAttributeModifiers(SkillParameterType.Attributes);
		avatar.AddDynamicAttributeModifiers(modifiers);
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveDynamicAttributeModifiers(modifiers);
	}
}
