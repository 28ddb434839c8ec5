/*
 * Holds gameplay settings as static fields that start at their type defaults and are filled one at
 * a time by SetValue. SetValue matches a string code against the private key constants and parses
 * the value text into the field's type. Whole numbers go through int.Parse and flags through
 * bool.Parse, comma lists become int arrays, some values become KeyValueCollection, and text is
 * stored as given. Every field is shared by the whole program, so a later call with the same code
 * overwrites the earlier value, and readers see zero, false or null until their code has been set.
 */
using System;
using UnityEngine;
/// <summary>
/// Has only static members, so values are read and written on the type itself and one copy is
/// shared by the whole program.
/// </summary>
public class GameConstants
{
	/// <summary>
	/// Each key is a case label in SetValue, matched with ordinal, case-sensitive string equality,
	/// so the text must equal the incoming code exactly; two keys with the same text would fail to
	/// compile as duplicate labels.
	/// </summary>
	private const string GAME_VERSION = "version";
	/// <summary>
	/// Parsed into a KeyValueCollection; the same parser serves the rush cost and honor badge
	/// codes.
	/// </summary>
	private const string STARTING_AVATARS = "startingAvatars";
	private const string STARTING_GEMS = "startingGems";
	private const string STARTING_GOLD = "startingGold";
	/// <summary>
	/// Not split on commas like the int-array codes below; its value goes to
	/// KeyValueCollection.Parse instead.
	/// </summary>
	private const string RUSH_GEM_COST_ARRAY = "rushGemCostArray";
	/// <summary>
	/// Each of the three hire slots has four codes: gold and gems become ints, while description
	/// and title are stored as given.
	/// </summary>
	private const string TAVERN_HIRE_1_GOLD = "tavernHire1Gold";
	private const string TAVERN_HIRE_1_GEMS = "tavernHire1Gems";
	private const string TAVERN_HIRE_1_DESCRIPTION = "tavernHire1Description";
	private const string TAVERN_HIRE_1_TITLE = "tavernHire1Title";
	private const string TAVERN_HIRE_2_GOLD = "tavernHire2Gold";
	private const string TAVERN_HIRE_2_GEMS = "tavernHire2Gems";
	private const string TAVERN_HIRE_2_DESCRIPTION = "tavernHire2Description";
	private const string TAVERN_HIRE_2_TITLE = "tavernHire2Title";
	private const string TAVERN_HIRE_3_GOLD = "tavernHire3Gold";
	private const string TAVERN_HIRE_3_GEMS = "tavernHire3Gems";
	private const string TAVERN_HIRE_3_DESCRIPTION = "tavernHire3Description";
	private const string TAVERN_HIRE_3_TITLE = "tavernHire3Title";
	/// <summary>
	/// Five difficulty codes and, below, six health-left codes each fill one int; the nightmare
	/// level has only a health-left code.
	/// </summary>
	private const string BATTLE_DIFFICULTY_VERY_EASY = "battleDifficultyVeryEasy";
	private const string BATTLE_DIFFICULTY_EASY = "battleDifficultyEasy";
	private const string BATTLE_DIFFICULTY_NORMAL = "battleDifficultyNormal";
	private const string BATTLE_DIFFICULTY_HARD = "battleDifficultyHard";
	private const string BATTLE_DIFFICULTY_VERY_HARD = "battleDifficultyVeryHard";
	private const string BATTLE_DIFFICULTY_VERY_EASY_HEALTH_LEFT = "battleDifficultyVeryEasyHealthLeft";
	private const string BATTLE_DIFFICULTY_EASY_HEALTH_LEFT = "battleDifficultyEasyHealthLeft";
	private const string BATTLE_DIFFICULTY_NORMAL_HEALTH_LEFT = "battleDifficultyNormalHealthLeft";
	private const string BATTLE_DIFFICULTY_HARD_HEALTH_LEFT = "battleDifficultyHardHealthLeft";
	private const string BATTLE_DIFFICULTY_VERY_HARD_HEALTH_LEFT = "battleDifficultyVeryHardHealthLeft";
	private const string BATTLE_DIFFICULTY_NIGHTMARE_HEALTH_LEFT = "battleDifficultyNightmareHealthLeft";
	private const string ALTAR_HERO_SACRIFICE_COST_GOLD = "altarHeroSacrificeCostGold";
	/// <summary>
	/// Holds a comma-separated list that SetValue turns into an int array, so "2,3,5" becomes {2,
	/// 3, 5}; transmutation thresholds and sacrifice bonus per quality work the same way.
	/// </summary>
	private const string SACRIFICES_REQUIRED_TO_UPGRADE = "sacrificesRequiredToUpgrade";
	private const string ALTAR_SACRIFICE_MIN_HERO_LEVEL = "altarSacrificeMinHeroLevel";
	/// <summary>
	/// These XP codes are plain ints stored without range checks, so nothing keeps min below max or
	/// a percent within 0 to 100.
	/// </summary>
	private const string HERO_XP_MIN_PERCENT = "heroXpMinPercent";
	private const string HERO_XP_MIN_LEVEL_DIFF = "heroXpMinLevelDiff";
	private const string HERO_XP_MAX_PERCENT = "heroXpMaxPercent";
	private const string HERO_XP_MAX_LEVEL_DIFF = "heroXpMaxLevelDiff";
	private const string HERO_XP_BATTLE_LOST_PERCENT = "heroXpBattleLostPercent";
	private const string HERO_XP_HERO_DEATH_PERCENT = "heroXpHeroDeathPercent";
	private const string BATTLE_TIE_GOLD = "battleTieGold";
	private const string BATTLE_AVERAGE_ATTACKS_BETWEEN_SESSIONS = "battleAverageAttacksBetweenSessions";
	private const string BUILDING_UPGRADE_MAX_SIMULTANEOUS = "buildingUpgradeMaxSimultaneous";
	private const string BUY_RESOURCES_GOLD_PER_GEM = "buyResourcesGoldPerGem";
	private const string BUY_RESOURCES_GEMS_PER_RESOURCE = "buyResourcesGemsPerResource";
	private const string ENERGY_FULL_RECOVERY_COST_GEMS = "energyFullRecoveryCostGems";
	private const string SINGLE_PLAYER_MAX_ENERGY = "singlePlayerMaxEnergy";
	private const string SINGLE_PLAYER_ENERGY_RECOVERY_TIME = "singlePlayerEnergyRecoveryTime";
	private const string MULTIPLAYER_MAX_ENERGY = "multiplayerMaxEnergy";
	private const string MULTIPLAYER_ENERGY_RECOVERY_TIME = "multiplayerEnergyRecoveryTime";
	/// <summary>
	/// Qualities 1 to 4 each have their own time code and gold cost code, eight ints in all.
	/// </summary>
	private const string AVATAR_COMBINATION_TIME_QUALITY1 = "avatarCombinationTimeQuality1";
	private const string AVATAR_COMBINATION_TIME_QUALITY2 = "avatarCombinationTimeQuality2";
	private const string AVATAR_COMBINATION_TIME_QUALITY3 = "avatarCombinationTimeQuality3";
	private const string AVATAR_COMBINATION_TIME_QUALITY4 = "avatarCombinationTimeQuality4";
	private const string AVATAR_COMBINATION_COST_GOLD_QUALITY1 = "avatarCombinationCostGoldQuality1";
	private const string AVATAR_COMBINATION_COST_GOLD_QUALITY2 = "avatarCombinationCostGoldQuality2";
	private const string AVATAR_COMBINATION_COST_GOLD_QUALITY3 = "avatarCombinationCostGoldQuality3";
	private const string AVATAR_COMBINATION_COST_GOLD_QUALITY4 = "avatarCombinationCostGoldQuality4";
	private const string CREATE_GUILD_COST_GOLD = "createGuildCostGold";
	private const string LIMITED_TIME_SALES_UNLOCK_BATTLES = "limitedTimeSalesUnlockBattles";
	private const string VAULT_POPUP_UNLOCK_BATTLES = "vaultPopupUnlockBattles";
	/// <summary>
	/// Matched case-sensitively, so the incoming code must begin with the capital S shown here.
	/// </summary>
	private const string SINGLE_PLAYER_MIN_RANDOM_RESOURCE_PERCENT = "SinglePlayerMinRandomResourcePercent";
	private const string HONOR_BADGES = "honorBadges";
	private const string DRAMATIC_SACRIFICE = "dramaticSacrifice";
	private const string PRIORITY_POPUP_QUEUE_TIME = "priorityPopupQueueTime";
	private const string PRIORITY_POPUP_QUEUE_SIZE = "priorityPopupQueueSize";
	/// <summary>
	/// Spelled with a capital P in "multiPlayer", which the incoming code must match exactly.
	/// </summary>
	private const string MULTIPLAYER_GOLD_BONUS = "multiPlayerGoldBonus";
	private const string MULTIPLAYER_EXP_BONUS = "multiPlayerExpBonus";
	/// <summary>
	/// Kept as raw text, unlike the gold and XP bonus codes above, which are parsed as ints.
	/// </summary>
	private const string MULTIPLAYER_BUFF_BONUS = "multiPlayerBuffBonus";
	/// <summary>
	/// Fills the field ResourceAmountPerTransmutationPoints, whose name ends in s where this key's
	/// does not.
	/// </summary>
	private const string RESOURCE_AMOUNT_PER_TRANSMUTATION_POINT = "resourceAmountPerTransmutationPoint";
	/// <summary>
	/// Stored as text, not parsed.
	/// </summary>
	private const string TRANSMUTATION_UNLOCK_CAMPAIGN_ID = "transmutationUnlockCampaignId";
	private const string TRANSMUTATION_POINT_THRESHOLDS = "transmutationPointThresholds";
	/// <summary>
	/// Parsed by bool.Parse, like the dramatic sacrifice flag.
	/// </summary>
	private const string ENABLE_QUALITY_UPGRADE = "enableQualityUpgrade";
	private const string SACRIFICE_BONUS_PER_QUALITY = "sacrificeBonusPerQuality";
	private const string MIN_TIME_BETWEEN_LOCAL_NOTIFICATIONS = "minTimeBetweenLocalNotifications";
	/// <summary>
	/// Null until its code arrives; RushGemCostArray and HonorBadges behave the same way.
	/// </summary>
	public static KeyValueCollection StartingAvatars;
	public static int StartingGold;
	public static int StartingGems;
	/// <summary>
	/// A hire slot whose codes never arrive keeps 0 gold, 0 gems and null texts.
	/// </summary>
	public static int TavernHire1Gold;
	public static int TavernHire1Gems;
	public static string TavernHire1Description;
	public static string TavernHire1Title;
	public static int TavernHire2Gold;
	public static int TavernHire2Gems;
	public static string TavernHire2Description;
	public static string TavernHire2Title;
	public static int TavernHire3Gold;
	public static int TavernHire3Gems;
	public static string TavernHire3Description;
	public static string TavernHire3Title;
	public static int AltarHeroSacrificeCostGold;
	public static int AltarSacrificeMinHeroLevel;
	public static int HeroXpMinPercent;
	public static int HeroXpMinLevelDiff;
	public static int HeroXpMaxPercent;
	public static int HeroXpMaxLevelDiff;
	public static int HeroXpBattleLostPercent;
	public static int HeroXpHeroDeathPercent;
	public static int BattleDifficultyVeryEasy;
	public static int BattleDifficultyEasy;
	public static int BattleDifficultyNormal;
	public static int BattleDifficultyHard;
	public static int BattleDifficultyVeryHard;
	public static int BattleDifficultyVeryEasyHealthLeft;
	public static int BattleDifficultyEasyHealthLeft;
	public static int BattleDifficultyNormalHealthLeft;
	public static int BattleDifficultyHardHealthLeft;
	public static int BattleDifficultyVeryHardHealthLeft;
	public static int BattleDifficultyNightmareHealthLeft;
	public static int BattleTieGold;
	public static int BattleAverageAttacksBetweenSessions;
	public static int BuildingUpgradeMaxSimultaneous;
	public static int BuyResourcesGoldPerGem;
	public static int BuyResourcesGemsPerResource;
	public static KeyValueCollection RushGemCostArray;
	public static int SinglePlayerMaxEnergy;
	public static int SinglePlayerEnergyRecoveryTime;
	public static int EnergyFullRecoveryCostGems;
	public static int MultiplayerMaxEnergy;
	public static int MultiplayerEnergyRecoveryTime;
	public static int AvatarCombinationTimeQuality1;
	public static int AvatarCombinationTimeQuality2;
	public static int AvatarCombinationTimeQuality3;
	public static int AvatarCombinationTimeQuality4;
	public static int AvatarCombinationCostGoldQuality1;
	public static int AvatarCombinationCostGoldQuality2;
	public static int AvatarCombinationCostGoldQuality3;
	public static int AvatarCombinationCostGoldQuality4;
	public static int CreateGuildCostGold;
	public static int LimitedTimeSalesUnlockBattles;
	public static int VaultPopupUnlockBattles;
	public static int SinglePlayerMinRandomResourcePercent;
	public static KeyValueCollection HonorBadges;
	/// <summary>
	/// False until set; EnableQualityUpgrade also defaults to false.
	/// </summary>
	public static bool DramaticSacrifice;
	/// <summary>
	/// Null until set. Each later call assigns a new array, so a reference taken earlier still
	/// holds the old numbers.
	/// </summary>
	public static int[] SacrificesRequiredToUpgrade;
	public static int PriorityPopupQueueTime;
	public static int PriorityPopupQueueSize;
	public static int MultiPlayerGoldBonus;
	public static int MultiPlayerExpBonus;
	/// <summary>
	/// Text, not a number, unlike MultiPlayerGoldBonus and MultiPlayerExpBonus.
	/// </summary>
	public static string MultiPlayerBuffBonus;
	public static int ResourceAmountPerTransmutationPoints;
	public static string TransmutationUnlockCampaignId;
	public static int[] TransmutationPointThresholds;
	public static bool EnableQualityUpgrade;
	public static int MinTimeBetweenLocalNotifications;
	public static int[] SacrificeBonusPerQuality;
	/// <summary>
	/// Filled from the version code; the explicit null matches the default that the other reference
	/// fields already get.
	/// </summary>
	public static string ServerGameVersion = null;
	
	/// <summary>
	/// Takes one code and its text value per call. Calls may come in any order, and a repeated code
	/// overwrites the earlier value.
	/// </summary>
	public static void SetValue(string code, string val)
	{
		// There is no default branch, so an unknown code, or a null one, matches no label and
		// leaves every field unchanged.
		switch (code)
		{
			// Text fields take val as is, so null or an empty string is stored too and nothing can
			// throw.
			case GAME_VERSION: ServerGameVersion = val; break;
			case STARTING_AVATARS: StartingAvatars = KeyValueCollection.Parse(val); break;
			// int.Parse accepts surrounding spaces and a leading sign, so " -5 " gives -5. It
			// throws FormatException on "" or "12a", OverflowException past 2147483647 or below
			// -2147483648, and ArgumentNullException on null. Parsing finishes before the
			// assignment, so a throw leaves the old value in place.
			case STARTING_GEMS: StartingGems = int.Parse(val); break;
			case STARTING_GOLD: StartingGold = int.Parse(val); break;
			case RUSH_GEM_COST_ARRAY: RushGemCostArray = KeyValueCollection.Parse(val); break;
			case TAVERN_HIRE_1_GOLD: TavernHire1Gold = int.Parse(val); break;
			case TAVERN_HIRE_1_GEMS: TavernHire1Gems = int.Parse(val); break;
			// Assigned without parsing, like every text code, so it cannot fail on bad input.
			case TAVERN_HIRE_1_DESCRIPTION: TavernHire1Description = val; break;
			case TAVERN_HIRE_1_TITLE: TavernHire1Title = val; break;
			case TAVERN_HIRE_2_GOLD: TavernHire2Gold = int.Parse(val); break;
			case TAVERN_HIRE_2_GEMS: TavernHire2Gems = int.Parse(val); break;
			case TAVERN_HIRE_2_DESCRIPTION: TavernHire2Description = val; break;
			case TAVERN_HIRE_2_TITLE: TavernHire2Title = val; break;
			case TAVERN_HIRE_3_GOLD: TavernHire3Gold = int.Parse(val); break;
			case TAVERN_HIRE_3_GEMS: TavernHire3Gems = int.Parse(val); break;
			case TAVERN_HIRE_3_DESCRIPTION: TavernHire3Description = val; break;
			case TAVERN_HIRE_3_TITLE: TavernHire3Title = val; break;
			case BATTLE_DIFFICULTY_VERY_EASY: BattleDifficultyVeryEasy = int.Parse(val); break;
			case BATTLE_DIFFICULTY_EASY: BattleDifficultyEasy = int.Parse(val); break;
			case BATTLE_DIFFICULTY_NORMAL: BattleDifficultyNormal = int.Parse(val); break;
			case BATTLE_DIFFICULTY_HARD: BattleDifficultyHard = int.Parse(val); break;
			case BATTLE_DIFFICULTY_VERY_HARD: BattleDifficultyVeryHard = int.Parse(val); break;
			case BATTLE_DIFFICULTY_VERY_EASY_HEALTH_LEFT: BattleDifficultyVeryEasyHealthLeft = int.Parse(val); break;
			case BATTLE_DIFFICULTY_EASY_HEALTH_LEFT: BattleDifficultyEasyHealthLeft = int.Parse(val); break;
			case BATTLE_DIFFICULTY_NORMAL_HEALTH_LEFT: BattleDifficultyNormalHealthLeft = int.Parse(val); break;
			case BATTLE_DIFFICULTY_HARD_HEALTH_LEFT: BattleDifficultyHardHealthLeft = int.Parse(val); break;
			case BATTLE_DIFFICULTY_VERY_HARD_HEALTH_LEFT: BattleDifficultyVeryHardHealthLeft = int.Parse(val); break;
			case BATTLE_DIFFICULTY_NIGHTMARE_HEALTH_LEFT: BattleDifficultyNightmareHealthLeft = int.Parse(val); break;
			case ALTAR_HERO_SACRIFICE_COST_GOLD: AltarHeroSacrificeCostGold = int.Parse(val); break;
			// Splits on commas and parses each piece, so "3, 4" gives {3, 4}. But "", "3,,4" or a
			// trailing comma leaves an empty piece that throws FormatException, and a null val
			// throws on Split.
			case SACRIFICES_REQUIRED_TO_UPGRADE: SacrificesRequiredToUpgrade = Array.ConvertAll(val.Split(','), int.Parse); break;
			case ALTAR_SACRIFICE_MIN_HERO_LEVEL: AltarSacrificeMinHeroLevel = int.Parse(val); break;
			case HERO_XP_MIN_PERCENT: HeroXpMinPercent = int.Parse(val); break;
			case HERO_XP_MIN_LEVEL_DIFF: HeroXpMinLevelDiff = int.Parse(val); break;
			case HERO_XP_MAX_PERCENT: HeroXpMaxPercent = int.Parse(val); break;
			case HERO_XP_MAX_LEVEL_DIFF: HeroXpMaxLevelDiff = int.Parse(val); break;
			case HERO_XP_BATTLE_LOST_PERCENT: HeroXpBattleLostPercent = int.Parse(val); break;
			case HERO_XP_HERO_DEATH_PERCENT: HeroXpHeroDeathPercent = int.Parse(val); break;
			case BATTLE_TIE_GOLD: BattleTieGold = int.Parse(val); break;
			case BATTLE_AVERAGE_ATTACKS_BETWEEN_SESSIONS: BattleAverageAttacksBetweenSessions = int.Parse(val); break;
			case BUILDING_UPGRADE_MAX_SIMULTANEOUS: BuildingUpgradeMaxSimultaneous = int.Parse(val); break;
			case BUY_RESOURCES_GOLD_PER_GEM: BuyResourcesGoldPerGem = int.Parse(val); break;
			case BUY_RESOURCES_GEMS_PER_RESOURCE: BuyResourcesGemsPerResource = int.Parse(val); break;
			case ENERGY_FULL_RECOVERY_COST_GEMS: EnergyFullRecoveryCostGems = int.Parse(val); break;
			case SINGLE_PLAYER_MAX_ENERGY: SinglePlayerMaxEnergy = int.Parse(val); break;
			case SINGLE_PLAYER_ENERGY_RECOVERY_TIME: SinglePlayerEnergyRecoveryTime = int.Parse(val); break;
			case MULTIPLAYER_MAX_ENERGY: MultiplayerMaxEnergy = int.Parse(val); break;
			case MULTIPLAYER_ENERGY_RECOVERY_TIME: MultiplayerEnergyRecoveryTime = int.Parse(val); break;
			case AVATAR_COMBINATION_TIME_QUALITY1: AvatarCombinationTimeQuality1 = int.Parse(val); break;
			case AVATAR_COMBINATION_TIME_QUALITY2: AvatarCombinationTimeQuality2 = int.Parse(val); break;
			case AVATAR_COMBINATION_TIME_QUALITY3: AvatarCombinationTimeQuality3 = int.Parse(val); break;
			case AVATAR_COMBINATION_TIME_QUALITY4: AvatarCombinationTimeQuality4 = int.Parse(val); break;
			case AVATAR_COMBINATION_COST_GOLD_QUALITY1: AvatarCombinationCostGoldQuality1 = int.Parse(val); break;
			case AVATAR_COMBINATION_COST_GOLD_QUALITY2: AvatarCombinationCostGoldQuality2 = int.Parse(val); break;
			case AVATAR_COMBINATION_COST_GOLD_QUALITY3: AvatarCombinationCostGoldQuality3 = int.Parse(val); break;
			case AVATAR_COMBINATION_COST_GOLD_QUALITY4: AvatarCombinationCostGoldQuality4 = int.Parse(val); break;
			case CREATE_GUILD_COST_GOLD: CreateGuildCostGold = int.Parse(val); break;
			case LIMITED_TIME_SALES_UNLOCK_BATTLES: LimitedTimeSalesUnlockBattles = int.Parse(val); break;
			case VAULT_POPUP_UNLOCK_BATTLES: VaultPopupUnlockBattles = int.Parse(val); break;
			case SINGLE_PLAYER_MIN_RANDOM_RESOURCE_PERCENT: SinglePlayerMinRandomResourcePercent = int.Parse(val); break;
			case HONOR_BADGES: HonorBadges = KeyValueCollection.Parse(val); break;
			// bool.Parse accepts "true" or "false" in any letter case, with surrounding spaces;
			// "1", "yes" or "" throw FormatException.
			case DRAMATIC_SACRIFICE: DramaticSacrifice = bool.Parse(val); break;
			case PRIORITY_POPUP_QUEUE_TIME: PriorityPopupQueueTime = int.Parse(val); break;
			case PRIORITY_POPUP_QUEUE_SIZE: PriorityPopupQueueSize = int.Parse(val); break;
			case MULTIPLAYER_GOLD_BONUS: MultiPlayerGoldBonus = int.Parse(val); break;
			case MULTIPLAYER_EXP_BONUS: MultiPlayerExpBonus = int.Parse(val); break;
			case MULTIPLAYER_BUFF_BONUS: MultiPlayerBuffBonus = val; break;
			case RESOURCE_AMOUNT_PER_TRANSMUTATION_POINT: ResourceAmountPerTransmutationPoints = int.Parse(val); break;
			case TRANSMUTATION_UNLOCK_CAMPAIGN_ID: TransmutationUnlockCampaignId = val; break;
			case TRANSMUTATION_POINT_THRESHOLDS: TransmutationPointThresholds = Array.ConvertAll(val.Split(','), int.Parse); break;
			case ENABLE_QUALITY_UPGRADE: EnableQualityUpgrade = bool.Parse(val); break;
			case SACRIFICE_BONUS_PER_QUALITY: SacrificeBonusPerQuality = Array.ConvertAll(val.Split(','), int.Parse); break;
			// Returns with no sign of whether code was recognised, so a misspelt key shows up only
			// as a field left at its default.
			case MIN_TIME_BETWEEN_LOCAL_NOTIFICATIONS: MinTimeBetweenLocalNotifications = int.Parse(val); break;
		}
	}
}
