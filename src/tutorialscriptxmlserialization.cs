/*
 * Defines the tutorial script's steps as XML-serializable types: conditions that read game, UI or
 * battle state in Validate or catch events in OnEvent, and actions that change that state in
 * Execute. TutorialActionsAndConditions lists every concrete type on its List array, so
 * XmlSerializer can map each element name set by XmlType to its class. TutorialAction's Validate
 * defaults to true and TutorialCondition's to false. TutorialConditions, And, Or, Not and
 * TutorialActions pass calls on to their own List. Some conditions keep private state that is set
 * on their first Validate call or by OnEvent, so each instance measures from the first time it is
 * polled. InRange and WonBattles are shared helpers for the range checks.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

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

	public override bool Validate()
	{
		PrizeData[] prizes = GameManager.Instance.BattlePrizes;
		// Holds when any prize of the last battle matches any of the three categories. A null or
		// empty prize array gives false. A category whose any flag is false and whose id is null
		// never matches, so a script that sets only gearId="x" is met by a Gear prize whose
		// PrizeId is "x" and by nothing else.
		return prizes != null && System.Array.Exists(prizes, prize => IsLoot(prize, PrizeType.Gear, AnyGear, GearId) || IsLoot(prize, PrizeType.Boost, AnyBoost, BoostId) || IsLoot(prize, PrizeType.Resource, AnyResource, ResourceId));
	}

	static bool IsLoot(PrizeData prize, PrizeType type, bool any, string id)
	{
		// The type must match first. The any flag then overrides the id, so anyGear matches every
		// Gear prize whatever its PrizeId. Ids are compared with string ==, which is exact and
		// case-sensitive.
		return prize.PrizeType == type && (any || (id != null && prize.PrizeId == id));
	}
}

[XmlType("WaitBattleResult")]
public class TutorialConditionBattleResult : TutorialCondition
{
	[XmlAttribute("won")]
	public bool Won = false;
	[XmlAttribute("lost")]
	public bool Lost = false;
	[XmlAttribute("tie")]
	public bool Tie = false;

	/// <summary>
	/// The last battle's result; a surrender is lost.
	/// </summary>
	public override bool Validate()
	{
		BattleData battle = GameManager.Instance.BattleData;
		// With no battle, or a battle with no result yet, the result is None, and None matches
		// none of the three flags, so the condition is false.
		BattleResultDataType result = (battle == null || battle.result == null) ? BattleResultDataType.None : battle.result.result;
		// Several flags may be set, and any one match is enough; with all three false the
		// condition never holds.
		return (Won && result == BattleResultDataType.PlayerWon) || (Lost && (result == BattleResultDataType.EnemyWon || result == BattleResultDataType.PlayerSurrender)) || (Tie && result == BattleResultDataType.Tie);
	}
}

[XmlType("WaitBattleUnlockedPrize")]
public class TutorialConditionBattleUnlockedPrize : TutorialCondition
{
	/// <summary>
	/// Latch: once an unlock event arrives this stays true for the life of this instance, even if
	/// state changes afterwards.
	/// </summary>
	private bool unlocked;

	public override bool OnEvent(TutorialEvent tutorialEvent)
	{
		// Returns true only for a ResultUnlockedPrize event. TutorialConditions.OnEvent ORs these
		// results to report whether any child took the event.
		bool prize = tutorialEvent.eventType == TutorialEventType.ResultUnlockedPrize;
		unlocked |= prize;
		return prize;
	}

	public override bool Validate()
	{
		return unlocked;
	}
}

[XmlType("WaitBattlesWon")]
public class TutorialConditionBattlesWon : TutorialCondition
{
	[XmlAttribute("min")]
	public int MinWonBattles;
	[XmlAttribute("max")]
	public int MaxWonBattles;

	public override bool Validate()
	{
		// Bounds are inclusive. With min=1 and max=3, a player who has won 2 battles passes and
		// one who has won 4 does not.
		return InRange(WonBattles(), MinWonBattles, MaxWonBattles);
	}
}

[XmlType("WaitBuildingCanUpgrade")]
public class TutorialConditionBuildingCanUpgrade : TutorialCondition
{
	[XmlAttribute("id")]
	public string BuildingId;

	public override bool Validate()
	{
		// No null check is made on the building data, so BuildingId must name a building the
		// player has.
		BuildingData building = Player.Buildings.GetBuildingData(BuildingId);
		BuildingLevelEntry next = building.NextLevelEntry;
		// NextLevelEntry is null when no higher level exists, which gives false. Both the gold and
		// the gem cost must be covered, and the building must not be upgrading already. Example:
		// 500 gold and 0 gems against a cost of 300 gold and 0 gems passes.
		return next != null && !building.IsUpgrading && Player.Gold >= next.UpgradeCostPrice.Gold && Player.Gems >= next.UpgradeCostPrice.Gems;
	}
}

[XmlType("WaitBuildingLevel")]
public class TutorialConditionBuildingLevel : TutorialCondition
{
	[XmlAttribute("id")]
	public string BuildingId;
	[XmlAttribute("minLevel")]
	public int MinLevel;
	[XmlAttribute("maxLevel")]
	public int MaxLevel;

	public override bool Validate()
	{
		// Inclusive on both ends, like every InRange check here.
		return InRange(Player.Buildings.GetBuildingData(BuildingId).Level, MinLevel, MaxLevel);
	}
}

[XmlType("WaitBuildingUpgradeDone")]
public class TutorialConditionBuildingUpgradeDone : TutorialCondition
{
	[XmlAttribute("id")]
	public string BuildingId;
	[XmlAttribute("level")]
	public int Level;

	public override bool Validate()
	{
		BuildingData building = Player.Buildings.GetBuildingData(BuildingId);
		// This also holds when the building is already past Level. With Level=2, an idle building
		// at level 3 passes at once. A building at level 2 that is still upgrading to 3 does not
		// pass.
		return !building.IsUpgrading && building.Level >= Level;
	}
}

[XmlType("WaitButtonNotAvailable")]
public class TutorialConditionButtonNotAvailable : TutorialCondition
{
	[XmlAttribute("data")]
	public string EventData;

	/// <summary>
	/// Holds while the button at the path EventData is not shown or takes no input.
	/// </summary>
	public override bool Validate()
	{
		GameObject button = GameObject.Find(EventData);
		// GameObject.Find returns only active objects, so an inactive or absent button counts as
		// not available. When the object is found, it must carry a GUI3DButton, because the result
		// of GetComponent is used without a check.
		return button == null || !button.GetComponent<GUI3DButton>().CheckEventsEnabled();
	}
}

[XmlType("WaitCameraIdle")]
public class TutorialConditionCameraIdle : TutorialCondition
{
	/// <summary>
	/// The camera plays no animation in this build, so it is always idle.
	/// </summary>
	public override bool Validate()
	{
		return true;
	}
}

[XmlType("WaitCampaignWon")]
public class TutorialConditionCampaignWon : TutorialCondition
{
	[XmlAttribute("id")]
	public string CampaignId;

	public override bool Validate()
	{
		// Takes every single-player battle of that campaign and requires a win count above zero
		// for each of them. List.TrueForAll is true on an empty list, so an id with no battles
		// passes at once.
		return SinglePlayerMasterList.Instance.GetEntries().FindAll(battle => battle.CampaignId == CampaignId).TrueForAll(battle => Player.SinglePlayerProgress.GetWonCount(battle.Id) > 0);
	}
}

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

	public override bool Validate()
	{
		// Both ranges must hold. An omitted attribute stays 0, so leaving out maxSp allows only 0
		// single-player energy.
		return InRange(Player.SpEnergy, MinSinglePlayerEnergy, MaxSinglePlayerEnergy) && InRange(Player.MpEnergy, MinMultiPlayerEnergy, MaxMultiPlayerEnergy);
	}
}

[XmlType("WaitFortressIdle")]
public class TutorialConditionFortressIdle : TutorialCondition
{
	public override bool Validate()
	{
		// All three checks must pass: the game is in the Fortress state, the GUI transition state
		// is the string "Fortress", and no popup is open. A popup over the fortress therefore
		// keeps this false.
		return GameManager.Instance.State == GameState.Fortress && GUI3DManager.Instance.TransitionManager.CurrentState == "Fortress" && !GUI3DPopupManager.Instance.IsPopupOpen;
	}
}

[XmlType("WaitGameMode")]
public class TutorialConditionGameMode : TutorialCondition
{
	[XmlAttribute("id")] public GameMode Mode;

	public override bool Validate()
	{
		return GameManager.Instance.GameMode == Mode;
	}
}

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

	/// <summary>
	/// Maxed, or bound to evolve: its avatar has no higher level.
	/// </summary>
	public override bool Validate()
	{
		SquadData squad = Player.Squad;
		// Each test applies to the same hero. If deployed is false, the deployment check is
		// skipped. Maxed and mustEvolve both require that the avatar level list has no entry for
		// the next level. For AvatarId "a" at level 5, the key looked up is "a_6".
		return squad.Heroes.Exists(hero => hero.AvatarId == AvatarId && InRange(hero.Level, MinLevel, MaxLevel) && (!Deployed || squad.DeployHeroesIds.Contains(hero.Id))
			&& (!(Maxed || MustEvolve) || AvatarLevelMasterList.Instance.GetEntry(AvatarId + "_" + (hero.Level + 1)) == null));
	}
}

[XmlType("WaitHeroOvertrained")]
public class TutorialConditionHeroOvertrained : TutorialCondition
{
	/// <summary>
	/// A hero holds more XP than its level needs, as its avatar has no higher level.
	/// </summary>
	public override bool Validate()
	{
		// The parameters are looked up by the hero's level as a string, so level 3 reads entry
		// "3". A hero passes once its Xp is at least that entry's NextLevelXp. The entry is
		// dereferenced without a check, so every hero level must have one.
		return Player.Squad.Heroes.Exists(hero => hero.Xp >= AvatarLevelParametersMasterList.Instance.GetEntry(hero.Level.ToString()).NextLevelXp);
	}
}

[XmlType("WaitHeroTrained")]
public class TutorialConditionHeroTrained : TutorialCondition
{
	public override bool Validate()
	{
		// Holds as soon as any training hero's EndTime is at or before the server's clock. It does
		// not check whether that hero has been collected.
		return Player.Squad.TrainingHeroes.Exists(training => training.EndTime <= GameServer.Instance.ServerTime);
	}
}

[XmlType("WaitNoPopup")]
public class TutorialConditionNoPopup : TutorialCondition
{
	public override bool Validate()
	{
		return !GUI3DPopupManager.Instance.IsPopupOpen;
	}
}

[XmlType("WaitPopupClosing")]
public class TutorialConditionPopupClosing : TutorialCondition
{
	private bool waiting;
	private GUI3DPopup popup;

	/// <summary>
	/// The popup shown when the script got here has closed.
	/// </summary>
	public override bool Validate()
	{
		if (!waiting)
		{
			waiting = true;
			// The popup is captured on the first call only. If no popup was open then, popup is
			// null and the condition holds at once. Later calls compare only that one captured
			// popup with null, so a popup opened afterwards is not watched.
			popup = GUI3DPopupManager.Instance.CurrentPopup;
		}
		return popup == null;
	}
}

[XmlType("WaitQuestAvailable")]
public class TutorialConditionQuestAvailable : TutorialCondition
{
	public override bool Validate()
	{
		return GameManager.Instance.LoginData.activeQuest != null;
	}
}

[XmlType("WaitResultUpdatedSkill")]
public class TutorialConditionResultUpdatedSkill : TutorialCondition
{
	[XmlAttribute("id")]
	public string AvatarId;

	public override bool Validate()
	{
		// The battle's player squad is read only in the PostEndGame state; in any other state the
		// condition is false.
		SquadData squad = (GameManager.Instance.State == GameState.PostEndGame) ? GameManager.Instance.BattleData.playerSquadData : null;
		// True when a hero of that avatar was deployed in the finished battle's squad. A hero in
		// that squad who was not deployed does not count.
		return squad != null && squad.Heroes.Exists(hero => hero.AvatarId == AvatarId && squad.DeployHeroesIds.Contains(hero.Id));
	}
}

[XmlType("WaitScreen")]
public class TutorialConditionScreen : TutorialCondition
{
	[XmlAttribute("id")]
	public string screenId;

	public override bool Validate()
	{
		GUI3D gui;
		// The screen must be registered under screenId, active in the hierarchy, and report
		// IsVisible. If any one of these fails, the condition is false.
		return GUI3DManager.Instance.ActiveGuis.TryGetValue(screenId, out gui) && gui.gameObject.activeInHierarchy && gui.IsVisible();
	}
}

[XmlType("WaitSelectStage")]
public class TutorialConditionSelectStage : TutorialCondition
{
	public override bool Validate()
	{
		// Pairs with GoSelectStage, whose transition should end in this GUI state.
		return GUI3DManager.Instance.TransitionManager.CurrentState == SelectBattleScreen.GUI_NAME;
	}
}

[XmlType("WaitSelectedStageDifficulty")]
public class TutorialConditionSelectedStageDifficulty : TutorialCondition
{
	[XmlAttribute("min")]
	public BattleDifficulty minDifficulty;

	/// <summary>
	/// The select battle screen has no difficulty to choose in this build: its battles pass.
	/// </summary>
	public override bool Validate()
	{
		return true;
	}
}

[XmlType("WaitServerIdle")]
public class TutorialConditionServerIdle : TutorialCondition
{
	public override bool Validate()
	{
		return !GameServer.Instance.Waiting;
	}
}

[XmlType("WaitSinglePlayerBattlesPlayed")]
public class TutorialConditionSinglePlayerBattlesPlayed : TutorialCondition
{
	[XmlAttribute("min")]
	public int MinPlayedBattles;
	[XmlAttribute("max")]
	public int MaxPlayedBattles;

	/// <summary>
	/// The player's progress keeps the battles won only.
	/// </summary>
	public override bool Validate()
	{
		// Each win is counted through WonBattles, so the min and max bounds apply to wins.
		return InRange(WonBattles(), MinPlayedBattles, MaxPlayedBattles);
	}
}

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

	public override bool Validate()
	{
		// Both the squad size and the deployed count must be inside their inclusive ranges. An
		// omitted attribute stays 0.
		return InRange(Player.Squad.Heroes.Count, MinHeroes, MaxHeroes) && InRange(Player.Squad.DeployHeroesIds.Count, MinDeployedHeroes, MaxDeployedHeroes);
	}
}

[XmlType("WaitState")]
public class TutorialConditionState : TutorialCondition
{
	[XmlAttribute("id")]
	public GameState state;

	public override bool Validate()
	{
		return GameManager.Instance.State == state;
	}
}

/// <summary>
/// Holds one step's mixed list of actions and conditions. The serializer reads an element in List
/// only if its type is listed below, so any new action or condition type must be added here.
/// </summary>
public class TutorialActionsAndConditions
{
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

/// <summary>
/// Base for actions. Execute does nothing by default, so a subclass that overrides nothing runs as
/// a no-op, and Validate then reports it done.
/// </summary>
public abstract class TutorialAction : TutorialScriptElement
{
	public override bool ValidateParameters()
	{
		return true;
	}

	/// <summary>
	/// An action is done once it has run, unless it waits on what it started.
	/// </summary>
	public override bool Validate()
	{
		return true;
	}

	public override void LogDebug(StringBuilder sb)
	{
		// Logs the C# class name, not the XML element name.
		sb.Append(GetType().Name);
	}

	public virtual void Execute()
	{
	}
}

/// <summary>
/// Base for conditions. A subclass that keeps the default Validate never holds on its own.
/// </summary>
public abstract class TutorialCondition : TutorialScriptElement
{
	public override bool ValidateParameters()
	{
		return true;
	}

	public override bool Validate()
	{
		return false;
	}

	public override void LogDebug(StringBuilder sb)
	{
		sb.Append(GetType().Name);
	}

	protected static bool InRange(int value, int min, int max)
	{
		// Both bounds are inclusive, so min=2 and max=4 pass 2, 3 and 4. When min is greater than
		// max, nothing passes. Omitted XML attributes leave both bounds at 0.
		return value >= min && value <= max;
	}

	protected static int WonBattles()
	{
		// Sums the win counts of every single-player battle, so one battle won twice and another
		// won once give 3. Replays therefore count as well as first wins.
		int won = 0;
		foreach (SinglePlayerEntry battle in SinglePlayerMasterList.Instance.GetEntries())
		{
			won += Player.SinglePlayerProgress.GetWonCount(battle.Id);
		}
		return won;
	}
}

/// <summary>
/// The campaign map with its flags is not in this build: there is nothing to close.
/// </summary>
[XmlType("CloseAllFlags")]
public class TutorialActionCloseAllFlags : TutorialAction
{
}

[XmlType("CloseCurrentPopup")]
public class TutorialActionCloseCurrentPopup : TutorialAction
{
	public override void Execute()
	{
		// Closes only when a popup is open, and gives it the Negative result.
		if (GUI3DPopupManager.Instance.IsPopupOpen)
		{
			GUI3DPopupManager.Instance.CloseCurrentPopup(GUI3DPopupManager.PopupResult.Negative);
		}
	}
}

[XmlType("DisableAttacks")]
public class TutorialActionDisableAttacks : TutorialAction
{
	public override void Execute()
	{
		// Uses the same FindAvatars filter as EnableAttacks, so the two set and clear the flag on
		// the avatars that exist at the time each one runs. An avatar that spawns between them is
		// not covered.
		FindAvatars(AvatarTeam.None, null).ForEach(avatar => avatar.SetDisableAttacks(true));
	}
}

/// <summary>
/// From here on the game's events that the script does not wait for lose their default action.
/// </summary>
[XmlType("DisableOtherActions")]
public class TutorialActionDisableOtherActions : TutorialAction
{
	public override void Execute()
	{
		TutorialManager.Instance.OtherActionsDisabled = true;
	}
}

[XmlType("EnableAttacks")]
public class TutorialActionEnableAttacks : TutorialAction
{
	public override void Execute()
	{
		FindAvatars(AvatarTeam.None, null).ForEach(avatar => avatar.SetDisableAttacks(false));
	}
}

[XmlType("EnableOtherActions")]
public class TutorialActionEnableOtherActions : TutorialAction
{
	public override void Execute()
	{
		// OtherActionsDisabled lives on the TutorialManager singleton, so it stays as last set
		// across steps until one of these two actions changes it.
		TutorialManager.Instance.OtherActionsDisabled = false;
	}
}

[XmlType("GoFortress")]
public class TutorialActionGoFortress : TutorialAction
{
	public override void Execute()
	{
		GameManager.Instance.ShowFortress();
	}
}

[XmlType("GoSelectStage")]
public class TutorialActionGoSelectStage : TutorialAction
{
	public override void Execute()
	{
		// The transition is named "ShowSelectBattle"; WaitSelectStage checks for the state this
		// should reach.
		GUI3DManager.Instance.ExecuteTransition("ShowSelectBattle", true);
	}
}

[XmlType("HideArrow")]
public class TutorialActionHideArrow : TutorialAction
{
	public override void Execute()
	{
		TutorialManager.Instance.Arrow.Hide();
	}
}

[XmlType("HideContextMenu")]
public class TutorialActionHideContextMenu : TutorialAction
{
	public override void Execute()
	{
		// Unlike WaitScreen, which uses TryGetValue, this indexes ActiveGuis directly, so the Hall
		// of Heroes screen must be registered when the action runs. The same holds for every
		// ActiveGuis[...] lookup below.
		GUI3DManager.Instance.ActiveGuis[HallOfHeroesScreen.GUI_NAME].GetComponent<HallOfHeroesScreen>().UnselectHero();
	}
}

[XmlType("HideTopBar")]
public class TutorialActionHideTopBar : TutorialAction
{
	public override void Execute()
	{
		// VisibleInTutorial is a flag that ShowTopBar sets back to true.
		GUI3DManager.Instance.ActiveGuis[FortressTopBarScreen.GUI_NAME].GetComponent<FortressTopBarScreen>().VisibleInTutorial = false;
	}
}

[XmlType("LookAtEnemy")]
public class TutorialActionLookAtEnemy : TutorialAction
{
	/// <summary>
	/// The only difference from LookAtPlayer; both share Execute.
	/// </summary>
	protected virtual AvatarTeam Team
	{
		get { return AvatarTeam.Enemy; }
	}

	public override void Execute()
	{
		List<Avatar> avatars = FindAvatars(Team, null);
		// When no avatar of the team is found, the camera is left unchanged.
		if (avatars.Count > 0)
		{
			// The camera is put in Fixed mode before it is placed, then moved to the first avatar
			// found. Its offset is 6 up and 6 back on z, so an avatar view at (10,0,0) puts the
			// camera at (10,6,-6).
			CameraDirector.Instance.mode = CameraDirectorMode.Fixed;
			CameraDirector.Instance.transform.position = ((AvatarView)SimulationView.Instance.GetEntityView(avatars[0].EntityId)).viewTrans.position + new Vector3(0, 6, -6);
		}
	}
}

[XmlType("LookAtPlayer")]
public class TutorialActionLookAtPlayer : TutorialActionLookAtEnemy
{
	protected override AvatarTeam Team
	{
		get { return AvatarTeam.Player; }
	}
}

[XmlType("MakeEnemyWin")]
public class TutorialActionMakeEnemyWin : TutorialAction
{
	public override void Execute()
	{
		// The name is about the outcome: the enemy wins because every player avatar is set to zero
		// health.
		FindAvatars(AvatarTeam.Player, null).ForEach(avatar => avatar.SetHealthPercent(0));
	}
}

[XmlType("MakePlayerWin")]
public class TutorialActionMakePlayerWin : TutorialAction
{
	public override void Execute()
	{
		// Sets every enemy avatar to zero health, so the player wins.
		FindAvatars(AvatarTeam.Enemy, null).ForEach(avatar => avatar.SetHealthPercent(0));
	}
}

/// <summary>
/// Shows the screen of that name (e.g. Mines); a building without a screen in this build shows none.
/// </summary>
[XmlType("OpenBuilding")]
public class TutorialActionOpenBuilding : TutorialAction
{
	[XmlAttribute("id")]
	public string ScreenId;

	public override void Execute()
	{
		// The transition name is "Show" followed by the id. A null id gives the name "Show".
		GUI3DManager.Instance.ExecuteTransition("Show" + ScreenId, true);
	}
}

/// <summary>
/// The transmutation well has no screen in this build.
/// </summary>
[XmlType("OpenTransmutationWell")]
public class TutorialActionOpenTransmutationWell : TutorialAction
{
}

[XmlType("PauseGame")]
public class TutorialActionPauseGame : TutorialAction
{
	public override void Execute()
	{
		// The pause is a flag on SimulationView, separate from Unity's time scale. It does not
		// stop WaitTime, which reads Time.time.
		SimulationView.Instance.paused = true;
	}
}

/// <summary>
/// The battle camera takes that mode; it has no animations in this build.
/// </summary>
[XmlType("PlayCamera")]
public class TutorialActionPlayCamera : TutorialAction
{
	[XmlAttribute("mode")]
	public CameraDirectorMode Mode;

	public override void Execute()
	{
		CameraDirector.Instance.mode = Mode;
	}
}

/// <summary>
/// The fortress has no 3D view in this build.
/// </summary>
[XmlType("PlayFortressDestroyed")]
public class TutorialActionPlayFortressDestroyed : TutorialAction
{
}

[XmlType("PlayGoldGemsGift")]
public class TutorialActionPlayGoldGemsGift : TutorialAction
{
	public override void Execute()
	{
		FortressTopBarScreen topBar = GUI3DManager.Instance.ActiveGuis[FortressTopBarScreen.GUI_NAME].GetComponent<FortressTopBarScreen>();
		// Both the gold and the gem animation are started, each with Vector3.zero as its argument.
		topBar.UpdateGoldAnimation(Vector3.zero);
		topBar.UpdateGemsAnimation(Vector3.zero);
	}
}

[XmlType("ReportTutorialStep")]
public class TutorialActionReportTutorialStep : TutorialAction
{
	[XmlAttribute("description")]
	public string Description;
	[XmlAttribute("final")]
	public bool FinalStep;

	public override void Execute()
	{
		// The tutorial id and step number are read from Player at run time. Only the description
		// and the final flag come from the script.
		GameEventTracker.ReportTutorialStep(Player.ActiveTutorialId, Description, Player.ActiveTutorialStep, FinalStep);
	}
}

[XmlType("ResetInvalidTarget")]
public class TutorialActionResetInvalidTarget : TutorialAction
{
	public override void Execute()
	{
		// Clears the flag on every avatar found with no id filter, and so undoes any number of
		// SetAvatarInvalidTarget actions.
		FindAvatars(AvatarTeam.None, null).ForEach(avatar => avatar.SetInvalidTarget(false));
	}
}

[XmlType("ResetPopupTimer")]
public class TutorialActionResetPopupTimer : TutorialAction
{
	public override void Execute()
	{
		// Resets the timer of GameManager's popup queue.
		GameManager.Instance.PopupQueue.ResetTimer();
	}
}

[XmlType("ResumeGame")]
public class TutorialActionResumeGame : TutorialAction
{
	public override void Execute()
	{
		SimulationView.Instance.paused = false;
	}
}

[XmlType("ResumeResultsScreen")]
public class TutorialActionResumeResultsScreen : TutorialAction
{
	public override void Execute()
	{
		// The results screen must be registered in ActiveGuis when this action runs.
		GUI3DManager.Instance.ActiveGuis[ResultsScreen.GUI_NAME].GetComponent<ResultsScreen>().ResumeAfterTutorial();
	}
}

/// <summary>
/// This build has one campaign, whose next battle the select battle screen plays: there is nothing to select.
/// </summary>
[XmlType("SelectCampaign")]
public class TutorialActionSelectCampaign : TutorialAction
{
	[XmlAttribute("id")]
	public string CampaignId;
}

[XmlType("SelectDeployHeroFromHoH")]
public class TutorialActionSelectDeployHeroFromHoH : TutorialAction
{
	[XmlAttribute("slot")]
	public int Slot;

	public override void Execute()
	{
		// Slot is used as a plain index into heroPanels, so 0 selects the first panel and an
		// out-of-range slot throws.
		GUI3DManager.Instance.ActiveGuis[HallOfHeroesScreen.GUI_NAME].GetComponent<HallOfHeroesScreen>().heroPanels[Slot].Select();
	}
}

/// <summary>
/// The altar has no screen in this build.
/// </summary>
[XmlType("SelectSacrificeHeroFromAltar")]
public class TutorialActionSelectSacrificeHeroFromAltar : TutorialAction
{
}

/// <summary>
/// The altar has no screen in this build.
/// </summary>
[XmlType("SelectUpgradeHeroFromAltar")]
public class TutorialActionSelectUpgradeHeroFromAltar : TutorialAction
{
}

[XmlType("SetAvatarInvalidTarget")]
public class TutorialActionSetAvatarInvalidTarget : TutorialAction
{
	[XmlAttribute("id")]
	public string AvatarId;

	public override void Execute()
	{
		// Only avatars matching AvatarId are marked; ResetInvalidTarget clears the flag on all of
		// them.
		FindAvatars(AvatarTeam.None, AvatarId).ForEach(avatar => avatar.SetInvalidTarget(true));
	}
}

/// <summary>
/// Waits until the target with that id exists, then points the arrow at it from the orientation's side.
/// </summary>
[XmlType("ShowArrow")]
public class TutorialActionShowArrow : TutorialAction
{
	[XmlAttribute("target")]
	public string TargetId;
	[XmlAttribute("orientation")]
	public TutorialArrowOrientation Orientation;

	/// <summary>
	/// The work is done in Validate rather than Execute, so it is retried on every poll until the
	/// target is found. The call that finds the target shows the arrow and returns true, which ends
	/// the action.
	/// </summary>
	public override bool Validate()
	{
		TutorialArrowTarget target = TutorialArrowTarget.Find(TargetId);
		if (target != null)
		{
			TutorialManager.Instance.Arrow.Show(target, Orientation);
		}
		return target != null;
	}
}

/// <summary>
/// The dialogue's text is a locale id; it stays until its button is clicked, or the step ends.
/// </summary>
[XmlType("ShowDialogue")]
public class TutorialActionShowDialogue : TutorialAction
{
	[XmlAttribute("text")]
	public string Text;
	[XmlAttribute("face")]
	public TutorialFaceType Face;
	[XmlAttribute("faceState")]
	public TutorialFaceState FaceState;
	[XmlAttribute("button")]
	public TutorialButtonType Button;

	public override void Execute()
	{
		TutorialManager.Instance.Dialogue.Show(Text, Face, FaceState, Button);
	}
}

[XmlType("ShowInformationPopup")]
public class TutorialActionShowInformationPopup : TutorialAction
{
	/// <summary>
	/// ShowUnlockedCampaignPopup opens the same popup by this name.
	/// </summary>
	public const string POPUP_NAME = "TutorialInformationPopup";

	[XmlAttribute("text")]
	public string Text;

	public override void Execute()
	{
		// The text goes to the first GUI3DText under the popup and is set as a locale id, not as
		// display text.
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null).GetComponentInChildren<GUI3DText>().SetLocaleId(Text);
	}
}

[XmlType("ShowTopBar")]
public class TutorialActionShowTopBar : TutorialAction
{
	public override void Execute()
	{
		GUI3DManager.Instance.ActiveGuis[FortressTopBarScreen.GUI_NAME].GetComponent<FortressTopBarScreen>().VisibleInTutorial = true;
	}
}

[XmlType("ShowUnlockedCampaignPopup")]
public class TutorialActionShowUnlockedCampaignPopup : TutorialActionShowInformationPopup
{
	[XmlAttribute("id")]
	public string CampaignId;

	public override void Execute()
	{
		// Any text attribute in the script is overwritten by the campaign's Name before the base
		// action shows it, and that name is then used as a locale id.
		Text = CampaignMasterList.Instance.GetEntry(CampaignId).Name;
		base.Execute();
	}
}

[XmlType("SpawnRunningEnemies")]
public class TutorialActionSpawnRunningEnemies : TutorialAction
{
	[XmlAttribute("fromX")]
	public float FromX;
	[XmlAttribute("toX")]
	public float ToX;

	public override void Execute()
	{
		// Only the x coordinates come from the script; y and z are 0. Every hero of the battle's
		// enemy squad is passed, as an array copy of the list.
		SimulationView.Instance.worldView.SpawnRunningEnemies(GameManager.Instance.BattleData.EnemySquadData.Heroes.ToArray(), new Vector3(FromX, 0, 0), new Vector3(ToX, 0, 0));
	}
}

/// <summary>
/// There is no introduction battle in this build.
/// </summary>
[XmlType("StartBattleIntroduction")]
public class TutorialActionStartBattleIntroduction : TutorialAction
{
}

[XmlType("StartSinglePlayerBattle")]
public class TutorialActionStartSinglePlayerBattle : TutorialAction
{
	[XmlAttribute("id")]
	public string BattleId;

	public override void Execute()
	{
		// Without an id, the player's next battle from progress is used; otherwise the battle is
		// looked up in the master list.
		SinglePlayerEntry battle = (BattleId == null) ? Player.SinglePlayerProgress.GetNextBattle() : SinglePlayerMasterList.Instance.GetEntry(BattleId);
		// The battle is created through the server with a callback. On failure nothing happens.
		// Validate stays true, so this action does not wait for the reply.
		GameServer.Instance.CreateSinglePlayerBattle(battle, SelectBattleScreen.BATTLE_TIME, (ok, battleData) =>
		{
			if (ok)
			{
				GameManager.Instance.StartBattle(battleData, GameMode.SinglePlayer);
			}
		});
	}
}

[XmlType("UpgradeBuilding")]
public class TutorialActionUpgradeBuilding : TutorialAction
{
	[XmlAttribute("id")]
	public string BuildingId;

	public override void Execute()
	{
		// The upgrade starts at the current server time, and its result is ignored by the empty
		// callback.
		GameServer.Instance.StartBuildingUpgrade(Player.Buildings.GetBuildingData(BuildingId), GameServer.Instance.ServerTime, ok => { });
	}
}

[XmlType("Actions")]
public class TutorialActions : TutorialAction
{
	/// <summary>
	/// Children run in order. Each must be an action, because Execute casts it, and a condition in
	/// this list throws InvalidCastException.
	/// </summary>
	public TutorialScriptElement[] List;

	public override void Execute()
	{
		foreach (TutorialScriptElement element in List)
		{
			((TutorialAction)element).Execute();
		}
	}

	public override bool Validate()
	{
		// Done only when every child is done. Array.TrueForAll stops at the first false, so later
		// children, such as a ShowArrow, are not polled until the earlier ones pass.
		return System.Array.TrueForAll(List, element => element.Validate());
	}
}

/// <summary>
/// Behaves exactly like TutorialConditions under another element name.
/// </summary>
[XmlType("And")]
public class TutorialConditionAnd : TutorialConditions
{
}

[XmlType("WaitArmoryActivateBoost")]
public class TutorialConditionArmoryActivateBoost : TutorialConditionEvent
{
	/// <summary>
	/// This subclass and the other TutorialConditionEvent subclasses below only fix the event type
	/// that is passed to the base.
	/// </summary>
	public TutorialConditionArmoryActivateBoost() : base(TutorialEventType.ArmoryBoostClick)
	{
	}
}

/// <summary>
/// The player has used the skill of a hero of that avatar (any hero without id) in the battle.
/// </summary>
[XmlType("WaitAvatarActivateSkill")]
public class TutorialConditionAvatarActivateSkill : TutorialCondition
{
	[XmlAttribute("id")]
	public string AvatarId;

	public override bool Validate()
	{
		List<Avatar> avatars = FindAvatars(AvatarTeam.Player, AvatarId);
		// No matching player avatar gives false. Otherwise any recorded user event of the
		// simulation whose avatarId equals one of these avatars' entity Id is enough, whether or
		// not the event is recent.
		return avatars.Count > 0 && System.Array.Exists(SimulationView.Instance.BattleSimulation.Simulation.GetManager<BattleUserEventsManager>().UserEvents, userEvent => avatars.Exists(avatar => avatar.Id == userEvent.avatarId));
	}
}

[XmlType("WaitAvatarNearEnemy")]
public class TutorialConditionAvatarNearEnemy : TutorialCondition
{
	[XmlAttribute("id")]
	public string AvatarId;
	[XmlAttribute("distance")]
	public float Distance;

	public override bool Validate()
	{
		// Only living enemies count, so a dead enemy in range does not trigger the condition.
		List<Avatar> enemies = FindAvatars(AvatarTeam.Enemy, null).FindAll(enemy => enemy.IsAlive);
		// The check is the straight-line distance between positions, and it is inclusive. An enemy
		// at (3,0,4) and an avatar at the origin are 5 apart, which passes Distance=5.
		return FindAvatars(AvatarTeam.Player, AvatarId).Exists(avatar => enemies.Exists(enemy => (enemy.Position - avatar.Position).magnitude <= Distance));
	}
}

[XmlType("WaitAvatarSelect")]
public class TutorialConditionAvatarSelect : TutorialCondition
{
	[XmlAttribute("id")]
	public string AvatarId;

	public override bool Validate()
	{
		Avatar selected = AvatarPortraitsPanel.selectedAvatar;
		// A null AvatarId accepts any selected avatar. Otherwise the selected avatar's entry id
		// must match.
		return selected != null && (AvatarId == null || selected.AvatarEntry.Id == AvatarId);
	}
}

[XmlType("WaitBarracksClickHero")]
public class TutorialConditionBarracksClickHero : TutorialConditionEvent
{
	public TutorialConditionBarracksClickHero() : base(TutorialEventType.BarracksAvatarClick)
	{
	}
}

/// <summary>
/// The button at that path is shown, and its intro transition, if any, has ended since the script got here.
/// </summary>
[XmlType("WaitButtonIntroAnimation")]
public class TutorialConditionButtonIntroAnimation : TutorialCondition
{
	[XmlAttribute("id")]
	public string ButtonId;

	private GUI3DTransition intro;
	private bool ended;

	public override bool Validate()
	{
		GameObject button = GameObject.Find(ButtonId);
		// The button is searched for again on each call. The transition is captured and listened
		// to only once, the first time the button is found with one. A button found without a
		// transition passes at once.
		if (button != null && intro == null && button.GetComponent<GUI3DTransition>() != null)
		{
			intro = button.GetComponent<GUI3DTransition>();
			// The listener latches ended, so the condition holds after any transition end that
			// fires after subscribing.
			intro.AddEventListener<GUI3DOnTransitionEndEvent>(evt => ended = true);
		}
		return button != null && (intro == null || ended);
	}
}

[XmlType("WaitClickAltarSacrificeSlot")]
public class TutorialConditionClickAltarSacrificeSlot : TutorialConditionEvent
{
	public TutorialConditionClickAltarSacrificeSlot() : base(TutorialEventType.AltarSacrificeSlotClick)
	{
	}
}

[XmlType("WaitClickAltarUpgradeSlot")]
public class TutorialConditionClickAltarUpgradeSlot : TutorialConditionEvent
{
	public TutorialConditionClickAltarUpgradeSlot() : base(TutorialEventType.AltarUpgradeSlotClick)
	{
	}
}

[XmlType("WaitClickBuilding")]
public class TutorialConditionClickBuilding : TutorialConditionEvent
{
	public TutorialConditionClickBuilding() : base(TutorialEventType.BuildingClick)
	{
	}
}

[XmlType("WaitClickButton")]
public class TutorialConditionClickButton : TutorialConditionEvent
{
	public TutorialConditionClickButton() : base(TutorialEventType.ButtonClick)
	{
	}
}

[XmlType("WaitClickHire")]
public class TutorialConditionClickHire : TutorialConditionEvent
{
	public TutorialConditionClickHire() : base(TutorialEventType.HireClick)
	{
	}
}

[XmlType("WaitClickHoHSlot")]
public class TutorialConditionClickHoHSlot : TutorialConditionEvent
{
	public TutorialConditionClickHoHSlot() : base(TutorialEventType.HohSlotClick)
	{
	}
}

[XmlType("WaitDialogueClickNext")]
public class TutorialConditionDialogueClickNext : TutorialConditionEvent
{
	public TutorialConditionDialogueClickNext() : base(TutorialEventType.DialogueNextClick)
	{
	}
}

[XmlType("WaitEnemyAppears")]
public class TutorialConditionEnemyAppears : TutorialConditionEvent
{
	public TutorialConditionEnemyAppears() : base(TutorialEventType.HeroEnemyAdded)
	{
	}
}

[XmlType("WaitEnemySpawns")]
public class TutorialConditionEnemySpawns : TutorialConditionEvent
{
	public TutorialConditionEnemySpawns() : base(TutorialEventType.HeroEnemySpawned)
	{
	}
}

[XmlType("WaitEquipGear")]
public class TutorialConditionEquipGear : TutorialConditionEvent
{
	public TutorialConditionEquipGear() : base(TutorialEventType.SelectGearClickGear)
	{
	}
}

/// <summary>
/// Waits for the event of the type its type attribute names.
/// </summary>
[XmlType("WaitEvent")]
public class TutorialConditionEventManual : TutorialConditionEvent
{
	/// <summary>
	/// None is only the starting type; the script's type attribute names the event to wait for.
	/// </summary>
	public TutorialConditionEventManual() : base(TutorialEventType.None)
	{
	}
}

[XmlType("Not")]
public class TutorialConditionNot : TutorialConditions
{
	public override bool Validate()
	{
		// True when no child holds, so a single child is simply negated. An empty list gives true.
		// Exists stops at the first child that holds.
		return !System.Array.Exists(List, condition => condition.Validate());
	}
}

[XmlType("Or")]
public class TutorialConditionOr : TutorialConditions
{
	public override bool Validate()
	{
		// True when any child holds; an empty list gives false. Children after the first match are
		// not polled.
		return System.Array.Exists(List, condition => condition.Validate());
	}
}

[XmlType("WaitTime")]
public class TutorialConditionTime : TutorialCondition
{
	[XmlAttribute("seconds")]
	public float Seconds;

	/// <summary>
	/// -1 marks that the timer has not started yet.
	/// </summary>
	private float endTime = -1;

	public override bool Validate()
	{
		if (endTime < 0)
		{
			// The deadline is set on the first poll, not when the script is loaded. Seconds=2
			// polled first at Time.time 10 holds from 12. Time.time follows Unity's time scale.
			endTime = Time.time + Seconds;
		}
		return Time.time >= endTime;
	}
}

[XmlType("Conditions")]
public class TutorialConditions : TutorialCondition
{
	public TutorialScriptElement[] List;

	public override bool Validate()
	{
		// Every child must hold, and an empty list gives true. TrueForAll stops at the first
		// false, so later children, including those that latch on their first poll, wait until the
		// earlier ones pass.
		return System.Array.TrueForAll(List, condition => condition.Validate());
	}

	public override bool OnEvent(TutorialEvent tutorialEvent)
	{
		bool taken = false;
		foreach (TutorialScriptElement condition in List)
		{
			// The |= operator evaluates both sides, so every child receives the event even after
			// an earlier one has taken it. Latching children such as WaitBattleUnlockedPrize rely
			// on this.
			taken |= condition.OnEvent(tutorialEvent);
		}
		return taken;
	}
}
