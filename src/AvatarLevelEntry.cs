/*
 * Per-level record of one avatar: the avatar id and object, Level, a fint Radius, a Price and a
 * BaseAttributes string.
 */
using DeterministicSimulation;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class AvatarLevelEntry : MasterListEntry
{
	/// <summary>
	/// A public field any code may assign, unlike the protected-set AvatarId.
	/// </summary>
	public AvatarEntry Avatar;
	public string AvatarId
	{
		get;
		protected set;
	}
	public int Level
	{
		get;
		protected set;
	}
	public fint Radius
	{
		get;
		protected set;
	}
	public PriceData Price
	{
		get;
		protected set;
	}
	public string BaseAttributes
	{
		get;
		protected set;
	}
	public void SetLevelAndUpdateId(int level)
	{
	}
}
