using DeterministicSimulation;

public class SkillTaunt : Skill
{
	private AvatarsManager avatarsManager;

	private AttributeModifiers modifiers;

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnUpdate()
	{
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
	}

	private void TauntEnemies()
	{
	}
}
