using DeterministicSimulation;

public class SkillSmite : Skill
{
	private fint damageBase;

	protected override void OnActivated()
	{
	}

	protected override void OnDeactivated()
	{
	}
}
