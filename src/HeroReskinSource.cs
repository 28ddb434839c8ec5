/// <summary>
/// Where a hero reskin comes from: default, forced hero, or forced weapon.
/// </summary>
public enum HeroReskinSource
{
    Default,
    ForceHero,
    ForceWeapon
}
