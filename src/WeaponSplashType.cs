/// <summary>
/// Weapon splash kinds: None (0), Explosion, Default, and a Self variant of each.
/// </summary>
public enum WeaponSplashType
{
	None,
	Explosion,
	Default,
	ExplosionSelf,
	DefaultSelf
}
