/*
 * Projectile record: model and bundle names, a MaxBounces count and a Speed as a deterministic
 * fint.
 */
using DeterministicSimulation;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class ProjectileEntry : MasterListEntry
{
	public string Model
	{
		get;
		protected set;
	}
	public string ModelBundle
	{
		get;
		protected set;
	}
	public int MaxBounces
	{
		get;
		protected set;
	}
	public fint Speed
	{
		get;
		protected set;
	}
}
