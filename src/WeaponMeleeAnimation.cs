/// <summary>
/// Melee animation enum whose only member is ATTACK_WAIT.
/// </summary>
public enum WeaponMeleeAnimation
{
	ATTACK_WAIT
}
