/// <summary>
/// Tutorial event kinds from None (0) to ResultUnlockedPrize (20), valued in declaration order;
/// inserting a member anywhere but the end renumbers the later ones.
/// </summary>
public enum TutorialEventType
{
	None,
	ButtonClick,
	DialogueNextClick,
	BuildingClick,
	HireClick,
	HohSlotClick,
	BarracksAvatarClick,
	BattlePreStart,
	HeroHiredVisible,
	HeroEnemyAdded,
	HeroPlayerAdded,
	ResultPreMenu,
	BattlePostEnd,
	SelectGearClickGear,
	ArmoryBoostClick,
	HeroEnemySpawned,
	HeroPlayerSpawned,
	AltarUpgradeSlotClick,
	AltarSacrificeSlotClick,
	HeroSacrificeDone,
	ResultUnlockedPrize
}
