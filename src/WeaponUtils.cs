using System.Collections.Generic;
using DeterministicSimulation;

public class WeaponUtils
{
	//Use with cuidado!! Is a shared list, and doesn't really allow reentrance.
	private static List<SimulationEntity> tmpEntitiesToIgnore = null;//Se inicializa al principio

	public static void HitTarget(AttackInfo attackInfo, DamageInfo damage, FVector2 damageDirection, fint speed, ProjectileListener bulletListener, bool reflected)
	{
	}
    
	/// <summary>
	/// Emula como si fuera a dar al target, lo esquiva y luego se hace un nuevo target para cada bullet
	/// </summary>
	/// <param name="bulletListener"></param>
	public static void MissTarget(AttackInfo attackInfo, DamageInfo damage, FVector2 damageDirection, fint speed, ProjectileListener bulletListener)
	{
	}
    
	/// <summary>
	/// The miss flag tells a retarget after a miss apart from one after a hit.
	/// </summary>
	public static void RetargetProjectile(ProjectileListener bulletListener, bool miss)
	{
	}
}
