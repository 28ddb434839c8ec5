/*
 * Groups weapon, projectile, attack and damage data with a bounce chance into one object.
 */
using DeterministicSimulation;

public class ProjectileParameters
{
    public WeaponEntry weaponEntry;
    public WeaponLevelEntry weaponLevelEntry;
    public ProjectileEntry projectileEntry;
    public AttackInfo attackInfo;
    public DamageInfo damage;
    public fint bounceChance;
}
