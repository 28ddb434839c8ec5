using DeterministicSimulation;
using System;

/// <summary>
/// A per-level row for one weapon: its cadence, range, magazine and projectile.
/// </summary>
[Serializable]
public class WeaponLevelEntry : MasterListEntry
{
	/// <summary>
	/// The resolved row for ProjectileId; null for a weapon that hits directly.
	/// </summary>
	public ProjectileEntry Projectile;
	/// <summary>
	/// Attacks per second.
	/// </summary>
	public fint Rate
	{
		get;
		protected set;
	}
	public fint Range
	{
		get;
		protected set;
	}
	/// <summary>
	/// Attacks before a reload; 0 means the weapon never reloads.
	/// </summary>
	public int MagazineSize
	{
		get;
		protected set;
	}
	public fint ReloadTime
	{
		get;
		protected set;
	}
	public string ProjectileId
	{
		get;
		protected set;
	}
}
