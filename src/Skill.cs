public abstract class Skill
{
	public void Activate()
	{
		OnActivated();
	}

	protected virtual void OnActivated()
	{
	}

	protected virtual void OnCasted()
	{
	}

	protected virtual void OnDeactivated()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected virtual void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
	}

	protected virtual void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
	}

	protected virtual void OnAvatarCollision(Avatar otherAvatar)
	{
	}

	protected virtual void OnWeaponAttack(AttackInfo attackInfo, DamageInfo damage)
	{
	}

	protected virtual void OnAvatarDeath()
	{
	}
}
