/*
 * Boost item record: name, description and icon, a Duration, an avatar id filter, one attribute
 * change given as percent and amount, a gold sell price and a Level.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoostEntry : MasterListEntry
{
	/// <summary>
	/// Static and shared by all boosts; with no initializer it is null until assigned, so any
	/// lookup before then throws NullReferenceException.
	/// </summary>
	private static Dictionary<string, int> BOOST_MAX_LEVELS;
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
	public string Icon
	{
		get;
		protected set;
	}
	public int Duration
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
	public int Level
	{
		get;
		protected set;
	}
}
