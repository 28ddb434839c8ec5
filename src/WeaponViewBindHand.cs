/// <summary>
/// Hand a weapon view binds to: Right (0, the default) or Left (1).
/// </summary>
public enum WeaponViewBindHand
{
	Right,
	Left
}
