/// <summary>
/// Adds its buff modifiers to the caster on cast and removes them on deactivation. On each target
/// hit it tells the listener, if there is one, to play its trigger effect on the enemy.
/// </summary>
public class SkillBuff : Skill
{
	private AttributeModifiers modifiers;

	protected override void OnCasted()
	{
		modifiers = GetAttributeModifiers(SkillParameterType.AttributesBuff);
		avatar.AddBuff(modifiers);
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveBuff(modifiers);
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
		if (listener != null) {
			listener.OnSkillTriggerEffect(this, enemy);
		}
	}
}
