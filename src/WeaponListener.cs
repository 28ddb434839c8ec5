/// <summary>
/// Callback that receives both the attack info and the damage info for a weapon attack.
/// </summary>
public interface WeaponListener
{
	void OnAttack(AttackInfo attackInfo, DamageInfo damageInfo);
}
