/*
 * Gear item record: name, description and icon, GearType and Level, an avatar id filter, one
 * attribute change given as percent and amount, and a gold sell price.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class GearEntry : MasterListEntry
{
	/// <summary>
	/// Static and shared by all gears; with no initializer it reads 0 until assigned.
	/// </summary>
	public static int MAX_GEARS_TYPE;
	public string Name
	{
		get;
		protected set;
	}
	public string Description
	{
		get;
		protected set;
	}
	public GearType GearType
	{
		get;
		protected set;
	}
	public int Level
	{
		get;
		protected set;
	}
	public string Icon
	{
		get;
		protected set;
	}
	public string[] AvatarIdsFilter
	{
		get;
		protected set;
	}
	public string AttributeId
	{
		get;
		protected set;
	}
	public int AttributePercent
	{
		get;
		protected set;
	}
	public int AttributeAmount
	{
		get;
		protected set;
	}
	public int SellPriceGold
	{
		get;
		protected set;
	}
}
