/// <summary>
/// Callbacks for a skill's activation, cast, deactivation and triggered effect (with an untyped
/// parameter), plus a hit on a target avatar and the avatar weapon's attack, preparation and
/// switch.
/// </summary>
public interface SkillListener
{
	void OnSkillActivated(Skill skill);
	void OnSkillCasted(Skill skill);
	void OnSkillDeactivated(Skill skill);
	void OnSkillTriggerEffect(Skill skill, object parameter);
	void OnTargetHit(DamageInfo damage, Avatar enemy);
	void OnAvatarWeaponAttacked();
	void OnAvatarWeaponPrepared();
	void OnAvatarWeaponSwitched();
}
