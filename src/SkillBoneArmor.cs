using DeterministicSimulation;

public class SkillBoneArmor : Skill
{
	private fint damageAbsorption;

	private fint healthToAbsorb;

	protected override void OnCasted()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}
}
