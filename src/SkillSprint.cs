public class SkillSprint : Skill
{
	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}
}
