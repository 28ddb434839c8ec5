using DeterministicSimulation;

public class SkillWildCall : Skill
{
	private int lastSameClassAmount;

	/// <summary>
	/// Null until assigned.
	/// </summary>
	private string[] avatarIds;

	private AttributeModifiers modifiers;

	private fint nextValidationTime;

	private fint damagePercent;

	protected override void OnActivated()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnUpdate()
	{
	}
}
