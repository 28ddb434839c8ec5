/// <summary>
/// Callbacks for a weapon view's preview, attack, skill enable, skill disable and death.
/// </summary>
public interface WeaponViewListener
{
	void OnWeaponPreview();
	void OnWeaponAttack();
	void OnWeaponSkillEnable();
	void OnWeaponSkillDisable();
	void OnWeaponDeath();
}
