/*
 * One step of a tutorial script: the retry action and the step to return to, the gold, gems and
 * energy to set, require or gift, building levels, heroes, gears and boosts to give or gift, the
 * boosts to activate, the heroes frozen at start, and flags for which player data to reset.
 */
using System;

[Serializable]
public class TutorialStepEntry : MasterListEntry
{
	public string TutorialId;
	public int Step;
	public string ScriptId;
	public TutorialStepActionOnRetry ActionOnRetry;
	public int ReturnToStepOnRetry;
	public int Gold;
	public int MinGold;
	public int GiftGold;
	public int Gems;
	public int MinGems;
	public int GiftGems;
	public int SpEnergy;
	public int MinSpEnergy;
	public int MpEnergy;
	public int MinMpEnergy;
	public KeyValueCollection BuildingsLevels;
	public HeroData[] Heroes;
	public int NonDeployedHeroIndex;
	public HeroData[] GiftHeroes;
	public bool ResetInventory;
	public bool ResetSinglePlayer;
	public bool ResetSquad;
	public bool ResetStats;
	public KeyValueCollection Gears;
	public KeyValueCollection GiftGears;
	public KeyValueCollection Boosts;
	public KeyValueCollection GiftBoosts;
	public string[] ActiveBoosts;
	public string[] FrozenHeroesToStart;
}
