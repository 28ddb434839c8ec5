/*
 * ShopEntry with an added ShopLevel; the ShopEntry copy constructor does not copy ShopLevel.
 */
using System;

[Serializable]
public class GuildShopEntry : ShopEntry
{
	public int ShopLevel;
}
