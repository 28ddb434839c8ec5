using System.Text;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Each Any flag and its matching id attribute are read independently; the serializer does not stop
/// a script from setting both, and an omitted id stays null.
/// </summary>
[XmlType("WaitBattleLoot")]
public class TutorialConditionBattleLoot : TutorialCondition
{
	[XmlAttribute("anyGear")]
	public bool AnyGear;
	[XmlAttribute("gearId")]
	public string GearId;
	[XmlAttribute("anyBoost")]
	public bool AnyBoost;
	[XmlAttribute("boostId")]
	public string BoostId;
	[XmlAttribute("anyResource")]
	public bool AnyResource;
	[XmlAttribute("resourceId")]
	public string ResourceId;
}

/// <summary>
/// Won, Lost and Tie are separate flags rather than one enum, so a script can accept several
/// outcomes at once; each defaults to false when its attribute is absent.
/// </summary>
[XmlType("WaitBattleResult")]
public class TutorialConditionBattleResult : TutorialCondition
{
	[XmlAttribute("won")]
	public bool Won = false;
	[XmlAttribute("lost")]
	public bool Lost = false;
	[XmlAttribute("tie")]
	public bool Tie = false;
}

/// <summary>
/// Carries no attributes; the element name alone selects this condition.
/// </summary>
[XmlType("WaitBattleUnlockedPrize")]
public class TutorialConditionBattleUnlockedPrize : TutorialCondition
{
}

/// <summary>
/// An omitted min or max attribute leaves the field at zero, so scripts that mean "no upper bound"
/// must still supply max explicitly.
/// </summary>
[XmlType("WaitBattlesWon")]
public class TutorialConditionBattlesWon : TutorialCondition
{
	[XmlAttribute("min")]
	public int MinWonBattles;
	[XmlAttribute("max")]
	public int MaxWonBattle;
}

[XmlType("WaitBuildingCanUpgrade")]
public class TutorialConditionBuildingCanUpgrade : TutorialCondition
{
	[XmlAttribute("id")]
	public string BuildingId;
}

/// <summary>
/// minLevel and maxLevel both default to zero when left out of the XML.
/// </summary>
[XmlType("WaitBuildingLevel")]
public class TutorialConditionBuildingLevel : TutorialCondition
{
	[XmlAttribute("id")]
	public string BuildingId;
	[XmlAttribute("minLevel")]
	public int MinLevel;
	[XmlAttribute("maxLevel")]
	public int MaxLevel;
}

[XmlType("WaitBuildingUpgradeDone")]
public class TutorialConditionBuildingUpgradeDone : TutorialCondition
{
	[XmlAttribute("id")]
	public string BuildingId;
	[XmlAttribute("level")]
	public int Level;
}

[XmlType("WaitButtonNotAvailable")]
public class TutorialConditionButtonNotAvailable : TutorialCondition
{
	[XmlAttribute("data")]
	public string EventData;
}

/// <summary>
/// Carries no attributes; the element name alone selects this condition.
/// </summary>
[XmlType("WaitCameraIdle")]
public class TutorialConditionCameraIdle : TutorialCondition
{
}

[XmlType("WaitCampaignWon")]
public class TutorialConditionCampaignWon : TutorialCondition
{
	[XmlAttribute("id")]
	public string CampaignId;
}

/// <summary>
/// Single-player and multiplayer energy have separate min and max attributes; any that is left out
/// reads as zero.
/// </summary>
[XmlType("WaitEnergy")]
public class TutorialConditionEnergy : TutorialCondition
{
	[XmlAttribute("minSp")]
	public int MinSinglePlayerEnergy;
	[XmlAttribute("maxSp")]
	public int MaxSinglePlayerEnergy;

	[XmlAttribute("minMp")]
	public int MinMultiPlayerEnergy;
	[XmlAttribute("maxMp")]
	public int MaxMultiPlayerEnergy;
}

[XmlType("WaitFortressIdle")]
public class TutorialConditionFortressIdle : TutorialCondition
{
}

/// <summary>
/// The id attribute must match a GameMode member name exactly, or deserialization throws.
/// </summary>
[XmlType("WaitGameMode")]
public class TutorialConditionGameMode : TutorialCondition
{
	[XmlAttribute("id")] public GameMode Mode;
}

/// <summary>
/// Besides the level range, the bool flags default to false when absent.
/// </summary>
[XmlType("WaitHeroLevel")]
public class TutorialConditionHeroLevel : TutorialCondition
{
	[XmlAttribute("id")]
	public string AvatarId;
	[XmlAttribute("minLevel")]
	public int MinLevel;
	[XmlAttribute("maxLevel")]
	public int MaxLevel;
	[XmlAttribute("mustEvolve")]
	public bool MustEvolve;
	[XmlAttribute("maxed")]
	public bool Maxed;
	[XmlAttribute("deployed")]
	public bool Deployed;
}

[XmlType("WaitHeroOvertrained")]
public class TutorialConditionHeroOvertrained : TutorialCondition
{
}

[XmlType("WaitHeroTrained")]
public class TutorialConditionHeroTrained : TutorialCondition
{
}

[XmlType("WaitNoPopup")]
public class TutorialConditionNoPopup : TutorialCondition
{
}

[XmlType("WaitPopupClosing")]
public class TutorialConditionPopupClosing : TutorialCondition
{
}

[XmlType("WaitQuestAvailable")]
public class TutorialConditionQuestAvailable : TutorialCondition
{
}

[XmlType("WaitResultUpdatedSkill")]
public class TutorialConditionResultUpdatedSkill : TutorialCondition
{
	[XmlAttribute("id")]
	public string AvatarId;
}

/// <summary>
/// The XML attribute is named id even though the field is screenId; scripts must use id.
/// </summary>
[XmlType("WaitScreen")]
public class TutorialConditionScreen : TutorialCondition
{
	[XmlAttribute("id")]
	public string screenId;
}

[XmlType("WaitSelectStage")]
public class TutorialConditionSelectStage : TutorialCondition
{
}

/// <summary>
/// The min attribute text must match a BattleDifficulty member name, or deserialization fails.
/// </summary>
[XmlType("WaitSelectedStageDifficulty")]
public class TutorialConditionSelectedStageDifficulty : TutorialCondition
{
	[XmlAttribute("min")]
	public BattleDifficulty minDifficulty;
}

/// <summary>
/// Carries no attributes; the element name alone selects this condition.
/// </summary>
[XmlType("WaitServerIdle")]
public class TutorialConditionServerIdle : TutorialCondition
{
}

/// <summary>
/// Like the battles-won range, both bounds default to zero when the attribute is left out.
/// </summary>
[XmlType("WaitSinglePlayerBattlesPlayed")]
public class TutorialConditionSinglePlayerBattlesPlayed : TutorialCondition
{
	[XmlAttribute("min")]
	public int MinPlayedBattles;
	[XmlAttribute("max")]
	public int MaxPlayedBattle;
}

/// <summary>
/// Total heroes and deployed heroes have independent ranges; any bound left out of the XML reads as
/// zero.
/// </summary>
[XmlType("WaitSquadState")]
public class TutorialConditionSquadState : TutorialCondition
{
	[XmlAttribute("minHeroes")]
	public int MinHeroes;
	[XmlAttribute("maxHeroes")]
	public int MaxHeroes;

	[XmlAttribute("minDeployed")]
	public int MinDeployedHeroes;
	[XmlAttribute("maxDeployed")]
	public int MaxDeployedHeroes;
}

/// <summary>
/// The id attribute must name a GameState member exactly, or deserialization fails.
/// </summary>
[XmlType("WaitState")]
public class TutorialConditionState : TutorialCondition
{
	[XmlAttribute("id")]
	public GameState state;
}

/// <summary>
/// One tutorial step: conditions and actions kept in document order, so the order of elements in
/// the XML is the order the step holds them in.
/// </summary>
public class TutorialActionsAndConditions
{
	/// <summary>
	/// XmlSerializer only recognises a derived element inside List when its type is listed here;
	/// each XmlType name on a class becomes the element name, so a new condition or action class
	/// must be added to this list or scripts using it fail to load.
	/// </summary>
	[XmlArrayItemAttribute(typeof(TutorialConditionSquadState))]
	[XmlArrayItemAttribute(typeof(TutorialActionSelectUpgradeHeroFromAltar))]
	[XmlArrayItemAttribute(typeof(TutorialActionSelectSacrificeHeroFromAltar))]
	[XmlArrayItemAttribute(typeof(TutorialActionShowArrow))]
	[XmlArrayItemAttribute(typeof(TutorialActionHideArrow))]
	[XmlArrayItemAttribute(typeof(TutorialActionShowTopBar))]
	[XmlArrayItemAttribute(typeof(TutorialActionHideTopBar))]
	[XmlArrayItemAttribute(typeof(TutorialActionShowUnlockedCampaignPopup))]
	[XmlArrayItemAttribute(typeof(TutorialActionCloseCurrentPopup))]
	[XmlArrayItemAttribute(typeof(TutorialActionResumeResultsScreen))]
	[XmlArrayItemAttribute(typeof(TutorialActionResetPopupTimer))]
	[XmlArrayItemAttribute(typeof(TutorialActionReportTutorialStep))]
	[XmlArrayItemAttribute(typeof(TutorialActionOpenTransmutationWell))]
	[XmlArrayItemAttribute(typeof(TutorialConditions))]
	[XmlArrayItemAttribute(typeof(TutorialConditionAnd))]
	[XmlArrayItemAttribute(typeof(TutorialConditionOr))]
	[XmlArrayItemAttribute(typeof(TutorialConditionNot))]
	[XmlArrayItemAttribute(typeof(TutorialConditionAvatarActivateSkill))]
	[XmlArrayItemAttribute(typeof(TutorialConditionAvatarNearEnemy))]
	[XmlArrayItemAttribute(typeof(TutorialConditionAvatarSelect))]
	[XmlArrayItemAttribute(typeof(TutorialConditionClickBuilding))]
	[XmlArrayItemAttribute(typeof(TutorialConditionClickHire))]
	[XmlArrayItemAttribute(typeof(TutorialConditionDialogueClickNext))]
	[XmlArrayItemAttribute(typeof(TutorialConditionCameraIdle))]
	[XmlArrayItemAttribute(typeof(TutorialConditionServerIdle))]
	[XmlArrayItemAttribute(typeof(TutorialConditionState))]
	[XmlArrayItemAttribute(typeof(TutorialConditionTime))]
	[XmlArrayItemAttribute(typeof(TutorialConditionClickHoHSlot))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBarracksClickHero))]
	[XmlArrayItemAttribute(typeof(TutorialConditionEventManual))]
	[XmlArrayItemAttribute(typeof(TutorialConditionClickButton))]
	[XmlArrayItemAttribute(typeof(TutorialConditionEnemyAppears))]
	[XmlArrayItemAttribute(typeof(TutorialConditionEnemySpawns))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBuildingUpgradeDone))]
	[XmlArrayItemAttribute(typeof(TutorialConditionButtonNotAvailable))]
	[XmlArrayItemAttribute(typeof(TutorialConditionEquipGear))]
	[XmlArrayItemAttribute(typeof(TutorialConditionArmoryActivateBoost))]
	[XmlArrayItemAttribute(typeof(TutorialConditionNoPopup))]
	[XmlArrayItemAttribute(typeof(TutorialConditionFortressIdle))]
	[XmlArrayItemAttribute(typeof(TutorialConditionHeroLevel))]
	[XmlArrayItemAttribute(typeof(TutorialConditionClickAltarUpgradeSlot))]
	[XmlArrayItemAttribute(typeof(TutorialConditionClickAltarSacrificeSlot))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBattleLoot))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBuildingLevel))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBuildingCanUpgrade))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBattleResult))]
	[XmlArrayItemAttribute(typeof(TutorialConditionGameMode))]
	[XmlArrayItemAttribute(typeof(TutorialConditionButtonIntroAnimation))]
	[XmlArrayItemAttribute(typeof(TutorialConditionResultUpdatedSkill))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBattleUnlockedPrize))]
	[XmlArrayItemAttribute(typeof(TutorialConditionQuestAvailable))]
	[XmlArrayItemAttribute(typeof(TutorialConditionPopupClosing))]
	[XmlArrayItemAttribute(typeof(TutorialConditionScreen))]
	[XmlArrayItemAttribute(typeof(TutorialConditionSelectedStageDifficulty))]
	[XmlArrayItemAttribute(typeof(TutorialConditionBattlesWon))]
	[XmlArrayItemAttribute(typeof(TutorialConditionSelectStage))]
	[XmlArrayItemAttribute(typeof(TutorialConditionSinglePlayerBattlesPlayed))]
	[XmlArrayItemAttribute(typeof(TutorialConditionHeroOvertrained))]
	[XmlArrayItemAttribute(typeof(TutorialConditionHeroTrained))]
	[XmlArrayItemAttribute(typeof(TutorialConditionEnergy))]
	[XmlArrayItemAttribute(typeof(TutorialConditionCampaignWon))]
	[XmlArrayItemAttribute(typeof(TutorialActions))]
	[XmlArrayItemAttribute(typeof(TutorialActionPlayCamera))]
	[XmlArrayItemAttribute(typeof(TutorialActionGoFortress))]
	[XmlArrayItemAttribute(typeof(TutorialActionOpenBuilding))]
	[XmlArrayItemAttribute(typeof(TutorialActionShowDialogue))]
	[XmlArrayItemAttribute(typeof(TutorialActionStartBattleIntroduction))]
	[XmlArrayItemAttribute(typeof(TutorialActionPauseGame))]
	[XmlArrayItemAttribute(typeof(TutorialActionResumeGame))]
	[XmlArrayItemAttribute(typeof(TutorialActionSelectDeployHeroFromHoH))]
	[XmlArrayItemAttribute(typeof(TutorialActionDisableOtherActions))]
	[XmlArrayItemAttribute(typeof(TutorialActionEnableOtherActions))]
	[XmlArrayItemAttribute(typeof(TutorialActionCloseAllFlags))]
	[XmlArrayItemAttribute(typeof(TutorialActionLookAtEnemy))]
	[XmlArrayItemAttribute(typeof(TutorialActionLookAtPlayer))]
	[XmlArrayItemAttribute(typeof(TutorialActionUpgradeBuilding))]
	[XmlArrayItemAttribute(typeof(TutorialActionHideContextMenu))]
	[XmlArrayItemAttribute(typeof(TutorialActionStartSinglePlayerBattle))]
	[XmlArrayItemAttribute(typeof(TutorialActionMakePlayerWin))]
	[XmlArrayItemAttribute(typeof(TutorialActionMakeEnemyWin))]
	[XmlArrayItemAttribute(typeof(TutorialActionSpawnRunningEnemies))]
	[XmlArrayItemAttribute(typeof(TutorialActionPlayFortressDestroyed))]
	[XmlArrayItemAttribute(typeof(TutorialActionDisableAttacks))]
	[XmlArrayItemAttribute(typeof(TutorialActionEnableAttacks))]
	[XmlArrayItemAttribute(typeof(TutorialActionSetAvatarInvalidTarget))]
	[XmlArrayItemAttribute(typeof(TutorialActionResetInvalidTarget))]
	[XmlArrayItemAttribute(typeof(TutorialActionGoSelectStage))]
	[XmlArrayItemAttribute(typeof(TutorialActionShowInformationPopup))]
	[XmlArrayItemAttribute(typeof(TutorialActionPlayGoldGemsGift))]
	[XmlArrayItemAttribute(typeof(TutorialActionSelectCampaign))]
	public TutorialScriptElement[] List;
}

public abstract class TutorialAction : TutorialScriptElement
{
	public override bool ValidateParameters()
	{
		return false;
	}

	public override bool Validate()
	{
		return false;
	}

	public override void LogDebug(StringBuilder sb)
	{
	}
}

public abstract class TutorialCondition : TutorialScriptElement
{
	public override bool ValidateParameters()
	{
		return false;
	}

	public override bool Validate()
	{
		return false;
	}

	public override void LogDebug(StringBuilder sb)
	{
	}
}

public class TutorialActionCloseAllFlags : TutorialAction
{
}

public class TutorialActionCloseCurrentPopup : TutorialAction
{
}

public class TutorialActionDisableAttacks : TutorialAction
{
}

public class TutorialActionDisableOtherActions : TutorialAction
{
}

public class TutorialActionEnableAttacks : TutorialAction
{
}

public class TutorialActionEnableOtherActions : TutorialAction
{
}

public class TutorialActionGoFortress : TutorialAction
{
}

public class TutorialActionGoSelectStage : TutorialAction
{
}

public class TutorialActionHideArrow : TutorialAction
{
}

public class TutorialActionHideContextMenu : TutorialAction
{
}

public class TutorialActionHideTopBar : TutorialAction
{
}

public class TutorialActionLookAtEnemy : TutorialAction
{
}

public class TutorialActionLookAtPlayer : TutorialAction
{
}

public class TutorialActionMakeEnemyWin : TutorialAction
{
}

public class TutorialActionMakePlayerWin : TutorialAction
{
}

public class TutorialActionOpenBuilding : TutorialAction
{
}

public class TutorialActionOpenTransmutationWell : TutorialAction
{
}

public class TutorialActionPauseGame : TutorialAction
{
}

public class TutorialActionPlayCamera : TutorialAction
{
}

public class TutorialActionPlayFortressDestroyed : TutorialAction
{
}

public class TutorialActionPlayGoldGemsGift : TutorialAction
{
}

public class TutorialActionReportTutorialStep : TutorialAction
{
}

public class TutorialActionResetInvalidTarget : TutorialAction
{
}

public class TutorialActionResetPopupTimer : TutorialAction
{
}

public class TutorialActionResumeGame : TutorialAction
{
}

public class TutorialActionResumeResultsScreen : TutorialAction
{
}

public class TutorialActionSelectCampaign : TutorialAction
{
}

public class TutorialActionSelectDeployHeroFromHoH : TutorialAction
{
}

public class TutorialActionSelectSacrificeHeroFromAltar : TutorialAction
{
}

public class TutorialActionSelectUpgradeHeroFromAltar : TutorialAction
{
}

public class TutorialActionSetAvatarInvalidTarget : TutorialAction
{
}

public class TutorialActionShowArrow : TutorialAction
{
}

public class TutorialActionShowDialogue : TutorialAction
{
}

public class TutorialActionShowInformationPopup : TutorialAction
{
}

public class TutorialActionShowTopBar : TutorialAction
{
}

public class TutorialActionShowUnlockedCampaignPopup : TutorialAction
{
}

public class TutorialActionSpawnRunningEnemies : TutorialAction
{
}

public class TutorialActionStartBattleIntroduction : TutorialAction
{
}

public class TutorialActionStartSinglePlayerBattle : TutorialAction
{
}

public class TutorialActionUpgradeBuilding : TutorialAction
{
}

public class TutorialActions : TutorialAction
{
}

public class TutorialConditionAnd : TutorialCondition
{
}

public class TutorialConditionArmoryActivateBoost : TutorialCondition
{
}

public class TutorialConditionAvatarActivateSkill : TutorialCondition
{
}

public class TutorialConditionAvatarNearEnemy : TutorialCondition
{
}

public class TutorialConditionAvatarSelect : TutorialCondition
{
}

public class TutorialConditionBarracksClickHero : TutorialCondition
{
}

public class TutorialConditionButtonIntroAnimation : TutorialCondition
{
}

public class TutorialConditionClickAltarSacrificeSlot : TutorialCondition
{
}

public class TutorialConditionClickAltarUpgradeSlot : TutorialCondition
{
}

public class TutorialConditionClickBuilding : TutorialCondition
{
}

public class TutorialConditionClickButton : TutorialCondition
{
}

public class TutorialConditionClickHire : TutorialCondition
{
}

public class TutorialConditionClickHoHSlot : TutorialCondition
{
}

public class TutorialConditionDialogueClickNext : TutorialCondition
{
}

public class TutorialConditionEnemyAppears : TutorialCondition
{
}

public class TutorialConditionEnemySpawns : TutorialCondition
{
}

public class TutorialConditionEquipGear : TutorialCondition
{
}

public class TutorialConditionEventManual : TutorialCondition
{
}

public class TutorialConditionNot : TutorialCondition
{
}

public class TutorialConditionOr : TutorialCondition
{
}

public class TutorialConditionTime : TutorialCondition
{
}

public class TutorialConditions : TutorialCondition
{
}
