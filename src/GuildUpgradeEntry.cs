/*
 * Guild upgrade record: text, icon, type and Amount, a guild-currency cost, an upgrade time and
 * the id of a required upgrade.
 */
using System;

[Serializable]
public class GuildUpgradeEntry : MasterListEntry
{
	public string Name;
	public string Description;
	public string Icon;
	public GuildUpgradeType Type;
	public int Amount;
	public int CostGuildCurrency;
	public int UpgradeTime;
	public string RequirementUpgradeId;
}
