/// <summary>
/// Weapon sound kinds: NONE (0), then normal and critical attack sounds, each with a separate melee
/// variant.
/// </summary>
public enum WeaponSoundType
{
	NONE,
	ATTACK_NORMAL,
	ATTACK_CRITICAL,
	ATTACK_MELEE_NORMAL,
	ATTACK_MELEE_CRITICAL
}
