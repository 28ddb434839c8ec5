using System.Collections.Generic;
using DeterministicSimulation;

public class WeaponUtils
{
	//Use with cuidado!! Is a shared list, and doesn't really allow reentrance.
	private static List<SimulationEntity> tmpEntitiesToIgnore = null;//Se inicializa al principio

	private static List<Avatar> tmpSplashTargets = new List<Avatar>();

	/// <summary>
	/// Damages the barricade in the path, else the target; a reflected shot goes back to its
	/// source. A splash weapon also damages the source's other enemies around the hit, or around
	/// the source for its Self types.
	/// </summary>
	public static void HitTarget(AttackInfo attackInfo, DamageInfo damage, FVector2 damageDirection, fint speed, ProjectileListener bulletListener, bool reflected)
	{
		WorldObject target = attackInfo.barricadeInPath != null ? attackInfo.barricadeInPath : attackInfo.target.TargetWorldObject;
		WorldObject damager = attackInfo.source;
		if (reflected) {
			damager = target;
			target = attackInfo.source;
		}
		if (target != null) {
			target.Damage(damage, damageDirection, damager);
		}

		Avatar source = attackInfo.source as Avatar;
		WeaponEntry weapon = (source != null && reflected == false) ? source.ActiveWeapon.ActiveParameters : null;
		if (weapon != null && weapon.SplashType != WeaponSplashType.None && source.Attributes.SplashDamageRadius > 0) {
			bool self = (weapon.SplashType == WeaponSplashType.ExplosionSelf || weapon.SplashType == WeaponSplashType.DefaultSelf);
			DamageInfo splashDamage = damage;
			splashDamage.amount = damage.amount * weapon.SplashDamage / 100;
			if (weapon.SplashType == WeaponSplashType.Explosion || weapon.SplashType == WeaponSplashType.ExplosionSelf) {
				splashDamage.damageType = DamageType.Explosion;
			}
			FVector2 center = self ? source.Position : attackInfo.target.TargetPosition;
			tmpSplashTargets.Clear();
			source.avatarsManager.GetAvatarsInRadius(source, true, center, source.Attributes.SplashDamageRadius, tmpSplashTargets);
			foreach (Avatar splashTarget in tmpSplashTargets) {
				if (splashTarget != target) {
					splashTarget.Damage(splashDamage, (splashTarget.Position - center).normalized, source);
				}
			}
		}

		if (bulletListener != null) {
			bulletListener.OnProjectileHit(true, speed, damage, fint.Sqrt(attackInfo.sqrDistance), target);
		}
	}
    
	/// <summary>
	/// Emula como si fuera a dar al target, lo esquiva y luego se hace un nuevo target para cada bullet
	/// </summary>
	/// <param name="bulletListener"></param>
	public static void MissTarget(AttackInfo attackInfo, DamageInfo damage, FVector2 damageDirection, fint speed, ProjectileListener bulletListener)
	{
		WorldObject target = attackInfo.target.TargetWorldObject;
		if (target != null) {
			target.Miss(damage, damageDirection, attackInfo.source);
		}
		if (bulletListener != null) {
			RetargetProjectile(bulletListener, true);
		}
	}
    
	/// <summary>
	/// The miss flag tells a retarget after a miss apart from one after a hit.
	/// </summary>
	public static void RetargetProjectile(ProjectileListener bulletListener, bool miss)
	{
		bulletListener.OnProjectileRetarget(miss);
	}
}
