/*
 * Offline backend that answers each batch from DataCache instead of the network. DoDispatch stores
 * the commands and a due time DELAY seconds later. On the first frame past that time, DoUpdate
 * walks the commands in order, picks a branch by each command's runtime type, fills one reply slot
 * per command and hands the array to HandleResponses, which runs the callbacks. Branches that
 * change a player save it through SetPlayerData; several only acknowledge a change the client made
 * and save the session player. Six bots built on the first dispatch serve as opponents when no
 * cached player fits.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameServerClientProtocolDummy : GameServerClientProtocol
{
	private static bool DEBUG_HERO = false;
	private static string DEBUG_HERO_ID;

	/// <summary>
	/// Seconds of Time.time between DoDispatch and the replies. The protocol reports Waiting for
	/// that whole span, so GameServerClient sends no other batch meanwhile.
	/// </summary>
	public const float DELAY = 1.0f;

	public const int MAX_RANGE_HONOR_POINTS = 100;

	/// <summary>
	/// The batch being answered; null between batches, which DoUpdate checks first.
	/// </summary>
	private GameServerCommand[] pendingCommands;
	/// <summary>
	/// Time.time at which DoUpdate answers the batch; reset to 0 once it has.
	/// </summary>
	private float executeAtTime;
	private string cookie;
	/// <summary>
	/// Training prizes made by CmdBuildingUpgradeStart. The list is created on first use and keeps
	/// growing across batches; nothing here empties it.
	/// </summary>
	private List<PrizeData> prizes;

	/// <summary>
	/// Built by InitFakeOpponents on the first dispatch. Squad reads, battle creation and
	/// matchmaking search it by player id after looking in the cache.
	/// </summary>
	private List<PlayerData> fakeOpponents;
	/// <summary>
	/// Set only when a CmdFindOpponent search is paid for. The next search skips that player,
	/// whether it is a cached player or a bot.
	/// </summary>
	private string lastOpponentId;
	/// <summary>
	/// The player of the last login that was let in, whose own changes the acknowledged commands save.
	/// </summary>
	private string sessionPlayerId;

	public GameServerClientProtocolDummy()
	{
		// The cache is loaded when the protocol is constructed, so every branch below reads master
		// lists and players that are already loaded.
		DataCache.Load();
	}
	
	protected override void DoDispatch(GameServerCommand[] commands)
	{
		pendingCommands = commands;
		executeAtTime = Time.time + DELAY;
		
		// The bots are built on the first batch. DoUpdate only answers after a dispatch, so the
		// list exists in every branch that searches it.
		if (fakeOpponents==null) InitFakeOpponents();
	}

	protected override void DoDisconnect()
	{
	}
	
	private void SetPlayerData(PlayerData playerData)
	{
        DataCache.SetPlayerData(playerData);
	}

	private void SaveSessionPlayer()
	{
		// Saves the session player's cached data again. It needs a login first: sessionPlayerId
		// stays null until a login passes the tamper check or creates a player.
		SetPlayerData(DataCache.GetPlayerData(sessionPlayerId));
	}
	
	/// <summary>
	/// The quest running now as a player gets it at login: its times in Unix seconds, its template left
	/// to GetQuestTemplate.
	/// </summary>
	private static QuestData GetActiveQuest()
	{
		// Null when no quest is running. The login reply then carries a null active quest, which
		// CmdLogin decodes back to null.
		QuestData running = DataCache.GetRunningQuest();
		if (running == null)
			return null;
		// A new object is returned, so converting its times leaves the running quest in the cache
		// untouched.
		QuestData quest = new QuestData();
		quest.Id = running.Id;
		quest.QuestTemplateId = running.QuestTemplateId;
		quest.StartTime = ((float)running.StartTime).ConvertToUnixSecondsUTC();
		quest.EndTime = ((float)running.EndTime).ConvertToUnixSecondsUTC();
		return quest;
	}

	/// <summary>
	/// The tutorial step a player left unfinished is retried as its row says: the tutorial is cancelled,
	/// or finished, or the step (or the one it names) starts again.
	/// </summary>
	private void RetryTutorialStep(PlayerData playerData)
	{
		// Looks up the row for the player's active tutorial and step. Without such a row the
		// method returns before changing or saving anything.
		TutorialStepEntry step = DataCache.MasterListTutorialSteps.GetStep(playerData.ActiveTutorialId, playerData.ActiveTutorialStep);
		if (step == null)
			return;
		// The row's ActionOnRetry picks the outcome. Anything other than Cancel or Finish restarts
		// a step at the current time, with the player's own buildings and squad.
		// ReturnToStepOnRetry 0 means the same step: a row at step 4 with ReturnToStepOnRetry 2
		// restarts at step 2, and one with 0 restarts at step 4.
		if (step.ActionOnRetry == TutorialStepActionOnRetry.Cancel)
			playerData.StopActiveTutorial();
		else if (step.ActionOnRetry == TutorialStepActionOnRetry.Finish)
			playerData.FinishActiveTutorial();
		else
			playerData.SetTutorialStep(step.TutorialId, (step.ReturnToStepOnRetry != 0) ? step.ReturnToStepOnRetry : step.Step, Time.realtimeSinceStartup.ConvertToUnixSecondsUTC(), playerData.Buildings, playerData.Squad);
		// All three outcomes are saved before the login reply takes the player.
		SetPlayerData(playerData);
	}

	private void DeletePlayerData(string playerId)
	{
		if (DataCache.HasPlayerData(playerId))
			DataCache.RemovePlayerData(playerId);
	}

    private void UpdateBattleDataInCache(MultiplayerBattleData battleData)
    {
        DataCache.UpdateBattleData(battleData);
    }

    private void AddToBattleDataCache(MultiplayerBattleData battleData)
    {
        DataCache.AddBattleData(battleData);
    }
	
	private void SetBattleDataCache(List<MultiplayerBattleData> battleDatas)
	{
        DataCache.SetBattleData(battleDatas);
	}

	protected override void DoUpdate()
	{
		// Check for pending commands.
		if (pendingCommands == null) return;
		// Each frame returns here while the delay runs; Waiting stays true from Dispatch until
		// HandleResponses below.
		if (Time.time < executeAtTime) return;

		// One slot per command, in command order. A slot left null is still answered: the queue's
		// HandleResponses finds no reply with that id and makes an error reply naming the command.
		GameServerCommandResponse[] responses = new GameServerCommandResponse[pendingCommands.Length];

		// Commands run one after another against the same cache, so a later command in the batch
		// sees what an earlier one saved.
		for (int i=0; i<pendingCommands.Length; i++)
		{
			GameServerCommand command = pendingCommands[i];
			GameServerCommandResponse response = null;


			// Login by the id sent as Login. A known player must pass the tamper check; an unknown
			// id gets a new player. Both replies carry the player, a squad, a debug snapshot and
			// the active quest, plus friend ids when server friends are on.
			if (command is CmdLogin)
			{
				CmdLogin cmdLogin = (CmdLogin)command;
				
				string playerId = cmdLogin.Login;
				// The battles fought against the player come with its login.
				cmdLogin.BattleLog = CmdReadBattleLog.CreateLog(playerId);
				// Null for an id the cache does not hold, which leads to the new-player branch
				// below.
				PlayerData playerData = DataCache.GetPlayerData(playerId);
				
				// A known player: its stored save is checked, and on success the login goes on
				// with the cached object itself.
				if (playerData!=null)
				{
					// Player exists, check for decrypt.

					bool savegameHackDetection = true;
					// Set only when the tamper check fails; it decides the error reply further
					// down.
					bool isHacker = false;
					
					// Check savegame for tampering.
					if (!savegameHackDetection || SaveGameDataStorage.Instance.CheckTamper(playerId, playerData))
					{
						// The session starts only after the tamper check passes, so later
						// acknowledgements save this player. A failed check leaves the previous
						// session id in place.
						sessionPlayerId = playerId;
						// The unfinished tutorial step is settled before the reply is built, so
						// the reply already holds the retried state.
						RetryTutorialStep(playerData);
						// This squad goes in the reply next to the player's own; it is not added
						// to the player.
						SquadData squadData = new SquadData();
						// Create prize.
						List<string> heroesAvailable = new List<string>();
						// Starts from every avatar id in the master list. Removing each owned
						// avatar once leaves those the player lacks, and one of them fills slot 2
						// below.
						heroesAvailable.AddRange(DataCache.MasterListHeroes.GetKeys());
						// Remove heroes player already has.
						foreach (HeroData hero in playerData.Squad.Heroes)
							heroesAvailable.Remove(hero.AvatarId);

						// With every avatar owned, the reply's squad stays empty. Otherwise it
						// gets two heroes with set ids, qualities and skills in slots 0 and 1, and
						// a random avatar the player lacks in slot 2.
						if (heroesAvailable.Count>0)
						{
							string randomHero = heroesAvailable.GetRandom();
							squadData.SetHeroData(0, "mage01", HeroQuality.Quality1, 1, "fireball_splash", "hero_stat_boost", "");
							squadData.SetHeroData(1, "dwarf01", HeroQuality.Quality2, 1, "slow_enemies", "spd", "");
							squadData.SetHeroData(2, randomHero, HeroQuality.Quality3, 1, "regen_health", "", "");
						}

                        // The reply is built inside the friends callback. Friend ids go in only
                        // when DUMMY_USE_SERVER_FRIENDS is on. Both forms carry the player, the
                        // squad above and a debug snapshot taken from the player as it is at that
                        // moment.
                        PlatformFriendsUtil.Instance.GetFriendIds((friendIds) =>
                            {
                                // The snapshot is tagged with the login command's id, which the
                                // client can compare with its own snapshot.
                                DebugInfoData debugInfo = new DebugInfoData(cmdLogin.CommandId, playerData);
								if (DummyDatabaseFriendManager.DUMMY_USE_SERVER_FRIENDS) {
	                                Dictionary<string, object> parameters = new Dictionary<string, object>() {{ "playerData", playerData}, {"squadData", squadData}, {"debugInfo", debugInfo}, {"friendIds", friendIds.CreateListOfStringsFromList()} }; 
	                                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
								} else {
									Dictionary<string, object> parameters = new Dictionary<string, object>() {{ "playerData", playerData}, {"squadData", squadData}, {"debugInfo", debugInfo}};
									response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
								}
								// Added after the reply exists, in both forms; the value may be
								// null when no quest runs.
								response.Parameters[ResponseParam.ActiveQuest] = GetActiveQuest();
								// The guild as it is now, and the invitations the player has.
								playerData.GuildData = DataCache.GetGuildData(playerData.GuildId);
								// Notifications go under their own key, which CmdLogin decodes
								// only when present.
								response.Parameters[ResponseParam.ActiveNotifications] = DataCache.GetNotifications(playerId);


                                // Create response.
                                responses[i] = response;
                            });
						
					}
					else
					{
						// A save that fails the check: no session starts and nothing is saved.
						isHacker = true;
					}
					
					// Only the failed check reaches this error; a passing player got its reply in
					// the callback above.
					if (isHacker)
					{
						// Error status with a description, which the command's error callback
						// receives.
						response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Error, null);
						response.SetError("You are a hack!!!!");
	                    // Create response.
	                    responses[i] = response;
					}
				}
				else
				{
	                // An id the cache does not know gets a new player, built and saved inside the
	                // friends callback.
	                PlatformFriendsUtil.Instance.GetFriendIds((friendIds) =>
	                    {
	                        // Player doesn't exist, create it and store it in the cache.
	                        playerData = new PlayerData();
	                        // The new player's id is the login string, and the session starts with
	                        // it at once.
	                        playerData.PlayerId = playerId;
	                        sessionPlayerId = playerId;
	
	                        SquadData squadData = new SquadData();
	
	                        // Create +100 XP prize.
	                        List<string> heroesAvailable = new List<string>();
	                        // Unlike the known-player path, nothing is removed from this list: the
	                        // new player owns no heroes yet.
	                        heroesAvailable.AddRange(DataCache.MasterListHeroes.GetKeys());
	
	                        // Create prizes for an initial set of 3 heroes.
	                        int mage = heroesAvailable.FindIndex(value => value.StartsWith("mage"));
	                        // Each FindIndex gives the first avatar id starting with that prefix,
	                        // or -1 when none does.
	                        int dwarf = heroesAvailable.FindIndex(value => value.StartsWith("dwarf"));
	                        int gundam = heroesAvailable.FindIndex(value => value.StartsWith("gundam"));
	                        int gunslinger = heroesAvailable.FindIndex(value => value.StartsWith("gunslinger"));
	                        int marksmen = heroesAvailable.FindIndex(value => value.StartsWith("marksmen"));
	
	                        // Each starter slot takes its preferred prefix, then a second one,
	                        // then a random avatar; an index of -1 moves on to the next choice.
	                        // Random.Range(int, int) excludes its upper bound, so the random index
	                        // runs from 0 to Count - 1, which needs at least one avatar in the
	                        // list.
	                        string hero1 = null;
	                        if (mage!=-1)
	                            hero1 = heroesAvailable[mage];
	                        else if (gunslinger!=-1)
	                            hero1 = heroesAvailable[gunslinger];
	                        else
	                            hero1 = heroesAvailable[Random.Range(0,heroesAvailable.Count)];
	
	                        // The second slot follows the same order with its own two prefixes.
	                        string hero2 = null;
	                        if (dwarf!=-1)
	                            hero2 = heroesAvailable[dwarf];
	                        else if (marksmen!=-1)
	                            hero2 = heroesAvailable[marksmen];
	                        else
	                            hero2 = heroesAvailable[Random.Range(0,heroesAvailable.Count)];
	
	
	                        // The third slot has a single preferred prefix before the random
	                        // fallback.
	                        string hero3 = null;
	                        if (gundam!=-1)
	                            hero3 = heroesAvailable[gundam];
	                        else
	                            hero3 = heroesAvailable[Random.Range(0,heroesAvailable.Count)];
	
	
	                        // Every starter hero begins with 100 XP, Quality2 and level 2 on
	                        // that quality.
	                        HeroData heroData1 = new HeroData(1);
	                        // The three heroes get ids 1 to 3, in the order they are added and
	                        // deployed below.
	                        heroData1.SetAvatarId(hero1);
	                        heroData1.SetXp(100);
	                        heroData1.SetQuality(HeroQuality.Quality2);
	                        heroData1.SetLevel(2);
	
	                        HeroData heroData2 = new HeroData(2);
	                        heroData2.SetAvatarId(hero2);
	                        heroData2.SetXp(100);
	                        heroData2.SetQuality(HeroQuality.Quality2);
	                        heroData2.SetLevel(2);
	
	                        HeroData heroData3 = new HeroData(3);
	                        heroData3.SetAvatarId(hero3);
	                        heroData3.SetXp(100);
	                        heroData3.SetQuality(HeroQuality.Quality2);
	                        heroData3.SetLevel(2);
	
	                        // Heroes are added in slot order, and the squad below uses the same
	                        // three heroes in slots 0 to 2.
	                        squadData.AddHero(heroData1, false);
	                        squadData.AddHero(heroData2, false);
	                        squadData.AddHero(heroData3, false);
	
	                        // Create squad taking into account the dropped heroes.
	                        squadData.AddDeployHero(heroData1, 0);
	                        squadData.AddDeployHero(heroData2, 1);
	                        squadData.AddDeployHero(heroData3, 2);
	
	                        // Ids of the first campaign and the first map node in their master
	                        // lists; both lists must hold at least one row.
	                        string firstMapId = DataCache.MasterListCampaigns.GetEntries()[0].Id;
	                        string firstNodeId = DataCache.MasterListMapNodes.GetEntries()[0].Id;
	
	                        // Prizes.
	                        List<PrizeData> prizes = new List<PrizeData>();
	                        // Each prize id joins the login, a fixed tag per hero and Time.time,
	                        // so a player created at another moment gets different ids. The three
	                        // prizes go out only in the reply; this code does not add them to the
	                        // player.
	                        prizes.Add(PrizeData.CreateInstanceHeroXp(cmdLogin.Login + "_inity_" + Time.time, heroData1.AvatarId));
	                        prizes.Add(PrizeData.CreateInstanceHeroXp(cmdLogin.Login + "_initx_" + Time.time, heroData2.AvatarId));
	                        prizes.Add(PrizeData.CreateInstanceHeroXp(cmdLogin.Login + "_initz_" + Time.time, heroData3.AvatarId));
	
	                        // Every building starts at level 1. The owner id set next is how
	                        // building commands find this player later through their buildings.
	                        BuildingsData buildingsData = BuildingsData.CreateFirstTime();
	                        playerData.Squad = squadData;
	                        playerData.Buildings = buildingsData;
	                        buildingsData.PlayerId = playerId;
	                        // One timestamp from realtimeSinceStartup serves as the mines' last
	                        // collect, the building hooks and the tutorial start, so gold accrues
	                        // from the moment of creation.
	                        buildingsData.Mines.lastCoinsTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
	                        // OnBuildingLevelChanged runs for each building at its starting level,
	                        // with the new squad and that timestamp.
	                        foreach (BuildingData building in buildingsData.AllBuildings)
	                            playerData.OnBuildingLevelChanged(building, squadData, buildingsData.Mines.lastCoinsTime);
	                        // The tutorial of the first step row starts right away, with the
	                        // buildings and squad just made.
	                        playerData.StartTutorial(DataCache.MasterListTutorialSteps.GetEntries()[0].TutorialId, buildingsData.Mines.lastCoinsTime, buildingsData, squadData);
	
	                        // Taken after buildings and tutorial are set, so the snapshot holds
	                        // the starting currencies and squad totals.
	                        DebugInfoData debugInfo = new DebugInfoData(cmdLogin.CommandId, playerData);
							// Both forms carry the player, squad, prizes, buildings and snapshot;
							// only the first adds the friend ids.
							if (DummyDatabaseFriendManager.DUMMY_USE_SERVER_FRIENDS) {
								Dictionary<string, object> parameters = new Dictionary<string, object> {
	                            {ResponseParam.PlayerData, playerData},
	                            {ResponseParam.SquadData, squadData},
	                            {ResponseParam.Prizes, prizes},
	                            {"buildingsData", buildingsData},
	                            {"debugInfo", debugInfo},
	                            {"friendIds", friendIds.CreateListOfStringsFromList()}
	                        };
	                        	response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
							} else {
								Dictionary<string, object> parameters = new Dictionary<string, object> {
		                            {ResponseParam.PlayerData, playerData},
		                            {ResponseParam.SquadData, squadData},
		                            {ResponseParam.Prizes, prizes},
		                            {"buildingsData", buildingsData},
		                            {"debugInfo", debugInfo}
								};
								response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
							}
							// Added in both forms, after the reply is built.
							response.Parameters[ResponseParam.ActiveQuest] = GetActiveQuest();

	                        // The player is saved only once its reply is complete.
	                        SetPlayerData(playerData);
	
	                        // Create response.
	                        responses[i] = response;
	                    });
				}
			}
			else if (command is CmdReadMasterList<BuildingMasterList, BuildingEntry>) {
				// Master-list reads: each branch matches one closed generic type of
				// CmdReadMasterList and answers with the cached list of that type. CreateResponse
				// puts the list's entries under Entries, and the command's ValidateResponse
				// rebuilds the list and its Instance on the client. A type pair not listed here
				// falls through to the unsupported branch at the end.
				response = ((CmdReadMasterList<BuildingMasterList, BuildingEntry>) command).CreateResponse(DataCache.MasterListBuildings);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MasterListCompositions, CompositionMasterListEntry>) {
				response = ((CmdReadMasterList<MasterListCompositions, CompositionMasterListEntry>) command).CreateResponse(DataCache.MasterListCompositions);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MasterListCoupons, CouponMasterListEntry>) {
				response = ((CmdReadMasterList<MasterListCoupons, CouponMasterListEntry>) command).CreateResponse(DataCache.MasterListCoupons);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MasterListHeroUpgrades, HeroUpgradeMasterListEntry>) {
				response = ((CmdReadMasterList<MasterListHeroUpgrades, HeroUpgradeMasterListEntry>) command).CreateResponse(DataCache.MasterListHeroUpgrades);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<AvatarLevelMasterList, AvatarLevelEntry>) {
				response = ((CmdReadMasterList<AvatarLevelMasterList, AvatarLevelEntry>) command).CreateResponse(DataCache.MasterListHeroLevels);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<AvatarMasterList, AvatarEntry>) {
				response = ((CmdReadMasterList<AvatarMasterList, AvatarEntry>) command).CreateResponse(DataCache.MasterListHeroes);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<HeroNameMasterList, HeroNameEntry>) {
				response = ((CmdReadMasterList<HeroNameMasterList, HeroNameEntry>) command).CreateResponse(DataCache.MasterListHeroNames);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<GuildUpgradeMasterList, GuildUpgradeEntry>) {
				response = ((CmdReadMasterList<GuildUpgradeMasterList, GuildUpgradeEntry>) command).CreateResponse(DataCache.MasterListGuildUpgrades);
				if (response != null)
					responses[i] = response;
			}
            else if (command is CmdReadMasterList<MasterListLimitedTimeSales, LimitedTimeSaleMasterListEntry>) {
                response = ((CmdReadMasterList<MasterListLimitedTimeSales, LimitedTimeSaleMasterListEntry>) command).CreateResponse(DataCache.MasterListLimitedTimeSales);
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdReadMasterList<AchievementMasterList, AchievementEntry>) {
                response = ((CmdReadMasterList<AchievementMasterList, AchievementEntry>) command).CreateResponse(DataCache.MasterListAchievements);
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdReadMasterList<MultiPlayerPrizesMasterList, MultiPlayerPrizeEntry>) {
                response = ((CmdReadMasterList<MultiPlayerPrizesMasterList, MultiPlayerPrizeEntry>) command).CreateResponse(DataCache.MasterListMultiplayerPrizes);
                if (response != null)
                    responses[i] = response;
            }
			else if (command is CmdReadMasterList<CampaignMasterList, CampaignEntry>) {
				response = ((CmdReadMasterList<CampaignMasterList, CampaignEntry>) command).CreateResponse(DataCache.MasterListCampaigns);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MasterListConsumeWithPrizes, ConsumeWithPrizesMasterListEntry>) {
				response = ((CmdReadMasterList<MasterListConsumeWithPrizes, ConsumeWithPrizesMasterListEntry>) command).CreateResponse(DataCache.MasterListConsumeWithPrizes);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MasterListTransmutationOffer, VaultEntry>) {
				response = ((CmdReadMasterList<MasterListTransmutationOffer, VaultEntry>) command).CreateResponse(DataCache.MasterListTransmutationOffer);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MasterListVaults, VaultEntry>) {
				response = ((CmdReadMasterList<MasterListVaults, VaultEntry>) command).CreateResponse(DataCache.MasterListVaults);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<BattleConstantsMasterList, ConstantEntry>) {
				response = ((CmdReadMasterList<BattleConstantsMasterList, ConstantEntry>) command).CreateResponse(DataCache.MasterListBattleConstants);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<GameConstantsMasterList, ConstantEntry>) {
				response = ((CmdReadMasterList<GameConstantsMasterList, ConstantEntry>) command).CreateResponse(DataCache.MasterListGameConstants);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<SkillMasterList, SkillEntry>) {
				response = ((CmdReadMasterList<SkillMasterList, SkillEntry>) command).CreateResponse(DataCache.MasterListSkills);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<ProjectileMasterList, ProjectileEntry>) {
				response = ((CmdReadMasterList<ProjectileMasterList, ProjectileEntry>) command).CreateResponse(DataCache.MasterListProjectiles);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<AvatarViewMasterList, AvatarViewEntry>) {
				response = ((CmdReadMasterList<AvatarViewMasterList, AvatarViewEntry>) command).CreateResponse(DataCache.MasterListAvatarViews);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<WeaponMasterList, WeaponEntry>) {
				response = ((CmdReadMasterList<WeaponMasterList, WeaponEntry>) command).CreateResponse(DataCache.MasterListWeapons);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<WeaponLevelMasterList, WeaponLevelEntry>) {
				response = ((CmdReadMasterList<WeaponLevelMasterList, WeaponLevelEntry>) command).CreateResponse(DataCache.MasterListWeaponLevels);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<WeaponViewMasterList, WeaponViewEntry>) {
				response = ((CmdReadMasterList<WeaponViewMasterList, WeaponViewEntry>) command).CreateResponse(DataCache.MasterListWeaponViews);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<AvatarLevelParametersMasterList, AvatarLevelParametersEntry>) {
				response = ((CmdReadMasterList<AvatarLevelParametersMasterList, AvatarLevelParametersEntry>) command).CreateResponse(DataCache.MasterListAvatarLevelParameters);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<SinglePlayerMasterList, SinglePlayerEntry>) {
				response = ((CmdReadMasterList<SinglePlayerMasterList, SinglePlayerEntry>) command).CreateResponse(DataCache.MasterListSinglePlayer);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<SinglePlayerEventsMasterList, SinglePlayerEventEntry>) {
				response = ((CmdReadMasterList<SinglePlayerEventsMasterList, SinglePlayerEventEntry>) command).CreateResponse(DataCache.MasterListSinglePlayerEvents);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<BuildingLevelMasterList, BuildingLevelEntry>) {
				response = ((CmdReadMasterList<BuildingLevelMasterList, BuildingLevelEntry>) command).CreateResponse(DataCache.MasterListBuildingLevels);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<GearMasterList, GearEntry>) {
				response = ((CmdReadMasterList<GearMasterList, GearEntry>) command).CreateResponse(DataCache.MasterListGears);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<BoostMasterList, BoostEntry>) {
				response = ((CmdReadMasterList<BoostMasterList, BoostEntry>) command).CreateResponse(DataCache.MasterListBoosts);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<ResourceMasterList, ResourceEntry>) {
				response = ((CmdReadMasterList<ResourceMasterList, ResourceEntry>) command).CreateResponse(DataCache.MasterListResources);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<TutorialStepMasterList, TutorialStepEntry>) {
				response = ((CmdReadMasterList<TutorialStepMasterList, TutorialStepEntry>) command).CreateResponse(DataCache.MasterListTutorialSteps);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<ShopMasterList, ShopEntry>) {
				response = ((CmdReadMasterList<ShopMasterList, ShopEntry>) command).CreateResponse(DataCache.MasterListShop);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<TransmutationPrizesMasterList, TransmutationPrizeEntry>) {
				response = ((CmdReadMasterList<TransmutationPrizesMasterList, TransmutationPrizeEntry>) command).CreateResponse(DataCache.MasterListTransmutationPrizes);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<ShopMarketMasterList, ShopMarketEntry>) {
				response = ((CmdReadMasterList<ShopMarketMasterList, ShopMarketEntry>) command).CreateResponse(DataCache.MasterListShopMarket);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<GuildShopMasterList, GuildShopEntry>) {
				response = ((CmdReadMasterList<GuildShopMasterList, GuildShopEntry>) command).CreateResponse(DataCache.MasterListGuildShop);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<MapNodeMasterList, MapNodeEntry>) {
				response = ((CmdReadMasterList<MapNodeMasterList, MapNodeEntry>) command).CreateResponse(DataCache.MasterListMapNodes);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdReadMasterList<AvatarCombinationMasterList, AvatarCombinationEntry>) {
				response = ((CmdReadMasterList<AvatarCombinationMasterList, AvatarCombinationEntry>) command).CreateResponse(DataCache.MasterListAvatarCombinations);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdSetAppVersion || command is CmdSwitchLogin || command is CmdPlayerNotIdle)
			{
				// Version, login switch and activity notices change nothing here and get a bare
				// Ok.
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, null);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdCheat)
			{
				// A cheat gets Ok with an empty map; this branch changes no data.
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);

				// Create response.
				responses[i] = response;
			}
			else if (command is CmdReadSquadData)
			{
				// A cached player's squad, or a bot's.
				string playerId = ((CmdReadSquadData)command).PlayerId;
				// The cache is tried first, then the bots by id. A null player goes on to
				// CreateResponse, which answers an error and a null squad.
				PlayerData player = DataCache.HasPlayerData(playerId) ? DataCache.GetPlayerData(playerId) : fakeOpponents.Find(bot => bot.PlayerId == playerId);
				responses[i] = ((CmdReadSquadData)command).CreateResponse(player);
			}
			else if (command is GuildCommand)
			{
				// The guild command runs against the cached player with the id it carries and
				// builds its own reply.
				responses[i] = ((GuildCommand)command).Execute(DataCache.GetPlayerData(((GuildCommand)command).PlayerId));
			}
			else if (command is CmdSquadModify)
			{
				// Squad edits the client made are kept in the player's save, unchecked.
				SaveSessionPlayer();
				// Ok with no parameters; the client already holds the edited squad.
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, null);

				// Create response.
				responses[i] = response;
			}
            else if (command is CmdEndHeroCombination || command is CmdSpeedupHeroCombination || command is CmdHireTavernHero || command is CmdSacrificeHero)
            {
                // The client has changed the player already: fusions, hires and sacrifices are
                // acknowledged and kept in its save.
                SaveSessionPlayer();
                // Ok with no parameters, after the save above.
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, null);
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdSquadPowerUpsModify)
            {
                // Power-up changes are acknowledged like squad edits: the session player is saved
                // and the reply is Ok with no parameters.
                SaveSessionPlayer();
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, null);
                // Create response.
                responses[i] = response;
            }
			else if (command is CmdBattleSimulate)
			{
                // Retrieve the playerId form the response.
                string playerId = ((CmdBattleSimulate)command).UserId;

                // Check in cache for opponents.
                PlayerData opponentData = DataCache.GetPlayerData(playerId);

                // Retrieve the enemy name: try to retrieve using the multiplayer data first,
                // if that does not work get the name from the player data.
                string enemyName = null;
                // Battle data stored for the id gives the name first, and a cached player's name
                // is the fallback; with neither, the name stays null.
                MultiplayerBattleData multiplayerData = DataCache.GetBattleData(playerId);
                if (multiplayerData != null)
                {
                    enemyName = multiplayerData.EnemyName;
                }
                else if (opponentData != null)
                {
                    enemyName = opponentData.Name;
                }

				// Execute the dummy battle.
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				// ExecuteBattle stores a new result object on the command. The name is set on that
				// result and added to the reply only when ExecuteBattle returns a reply.
				response = ((CmdBattleSimulate)command).ExecuteBattle(parameters, new DummyBattleResult());

                // If the response is nut null it means the battle was executed. Set the enemy name and
                // add the "enemyName" param to the response.
				if (response != null) {
                    ((CmdBattleSimulate)command).BattleResult.EnemyUserName = enemyName;
                    // The name goes into the same map ExecuteBattle received, so it reaches the
                    // callback with the other parameters.
                    parameters.Add("enemyName", enemyName);
					responses [i] = response;
				}
			}
            else if (command is CmdBattleCreate)
            {
                // Energy, squad and the first wave's enemies are all handled inside the command.
                response = ((CmdBattleCreate)command).ExecuteBattle();
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdCampaignCollect)
            {
                // The battle's result updates the cached player, and the gold it won comes back as
                // a prize.
                response = ((CmdCampaignCollect)command).CreateResponse(cookie);
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdMatchFind)
            {
                response = ((CmdMatchFind)command).Execute(fakeOpponents);
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdMultiplierBattleStartCollect)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>() ;
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdMultiplayerBattleResult)
            {
                // Honor, prizes and the opponent's loss are settled inside the command before it
                // replies.
                response = ((CmdMultiplayerBattleResult)command).ExecuteBattle();
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdMultiplayerBattleCreate)
            {
                // The opponent is a cached player or one of the bots.
                string opponentId = ((CmdMultiplayerBattleCreate)command).OpponentId;
                // A missing opponent is passed as null, which ExecuteBattle answers with an error.
                responses[i] = ((CmdMultiplayerBattleCreate)command).ExecuteBattle(DataCache.HasPlayerData(opponentId) ? DataCache.GetPlayerData(opponentId) : fakeOpponents.Find(bot => bot.PlayerId == opponentId));
            }
            else if (command is CmdReadMultiplayerBattle)
            {
                // Reads the player's one stored battle, matched by its battle id.
                responses[i] = ((CmdReadMultiplayerBattle)command).CreateResponse();
            }
            else if (command is CmdReadBattleLog)
            {
                responses[i] = ((CmdReadBattleLog)command).CreateResponse();
            }
            else if (command is CmdClearNewBattles)
            {
                // The defence log is emptied once seen.
                DataCache.RemoveBattleData(((CmdClearNewBattles)command).PlayerId);
                // Always Ok, whether or not a battle was stored; the next login's battle log is
                // empty.
                responses[i] = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, null);
            }
            else if (command is CmdQueryLeaderboard)
            {
                // Ranks every cached player by honor, highest first.
                responses[i] = ((CmdQueryLeaderboard)command).CreateResponse();
            }
            else if (command is CmdMultiplayerBattleUpdate)
            {
                response = ((CmdMultiplayerBattleUpdate)command).ExecuteBattle();
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdMultiplayerBattleGetByOpponent)
            {
                // Retrieve the playerId form the response.
                string playerId = ((CmdMultiplayerBattleGetByOpponent)command).OpponentId;

                // Set on every path below: stored battle data, a cached player, a bot and a newly
                // generated opponent all count. This branch therefore always answers Ok with an
                // empty map.
                bool dataCreated = false;

                // Check in the cache first.
                if (DataCache.HasBattleData(playerId))
                {
                    ((CmdMultiplayerBattleGetByOpponent)command).BattleData = DataCache.GetBattleData(playerId);
                    // Stored battle data for the id is attached to the command, and the player
                    // checks below still run.
                    dataCreated = true;
                }
                
                // Check in cache for opponents.
                PlayerData opponentData = DataCache.GetPlayerData(playerId);
                if (opponentData != null)
                {
                    dataCreated = true;
                }
                else
                {
                    // Bots are searched only when no cached player has the id; the first bot with
                    // that id counts.
                    foreach (PlayerData player in fakeOpponents)
                    {
                        if (player.PlayerId == playerId)
                        {
                            opponentData = player;
                            dataCreated = true;
                            break;
                        }
                    }

                    // The generated opponent level L is OpponentBaseLevel+1 to +3, and squad XP is L*50 +
                    // L*L*100. With OpponentBaseLevel 2 and a +1 roll, L=3 gives 150+900 = 1050 XP spread
                    // over three heroes.
                    if (!dataCreated)
                    {
                        // Add as new opponent to the server.
                        MultiplayerBattleData newOpponentData = new MultiplayerBattleData();
                        
                        // Set opponent
                        newOpponentData.OpponentUserId = playerId;
                        
                        // Get opponent level.
                        int roll = Random.Range(1, 100);
                        // Random.Range(1, 100) excludes 100, so the roll is 1 to 99. Rolls 1-50
                        // (50 of 99) give base level + 1, 51-85 (35) give + 2, and 86-99 (14) give
                        // + 3.
                        if (roll <= 50)
                            newOpponentData.OpponentLevel = DataCache.OpponentBaseLevel + 1;
                        else if (roll <= 85)
                            newOpponentData.OpponentLevel = DataCache.OpponentBaseLevel + 2;
                        else
                            newOpponentData.OpponentLevel = DataCache.OpponentBaseLevel + 3;
                        
                        // Generate name?
                        newOpponentData.enemyName = "nameless" + roll;

                        // Generate conservative or aggressive?
                        if (Random.Range(0, 10) <= 6)
                        {
                            // Random.Range(0, 10) gives 0 to 9: seven chances in ten (0 to 6) make
                            // the opponent conservative, and 7 to 9 make it aggressive.
                            newOpponentData.OpponentBattleMode = BattleMode.Conservative;
                        }
                        else
                        {
                            newOpponentData.OpponentBattleMode = BattleMode.Aggressive;
                        }
                        
                        // Get squad level.
                        int totalSquadXp = newOpponentData.OpponentLevel * 50 + newOpponentData.OpponentLevel * newOpponentData.OpponentLevel * 100;
                        
                        // Generate squad.
                        newOpponentData.enemySquadData = DataCache.DummyHeroesGenerator.CreateRandomHeroes(
                            3, totalSquadXp
                            );
                        ((CmdMultiplayerBattleGetByOpponent)command).BattleData = newOpponentData;
                        
                        // Store in cache (the opponent will be added when the battle is over).
                        DataCache.AddBattleData(newOpponentData);
                        
                        // The generated opponent exists only as battle data in the cache; no
                        // player record is made for it.
                        dataCreated = true;
                    }
				}
                
                if (dataCreated)
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>() ;
                    response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                    
                    // Create response.
                    responses[i] = response;
                }
            }
            else if (command is CmdCampaignCheatProgress)
            {
                response = ((CmdCampaignCheatProgress)command).CreateResponse(cookie);
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdCampaignCheatProgressComplete)
            {
                response = ((CmdCampaignCheatProgressComplete)command).CreateResponse(cookie);
                if (response != null)
                    responses[i] = response;
            }
            else if (command is CmdCampaignCheckpoint)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdCampaignFreezeHero)
            {
                // Freezing a hero is acknowledged: the session player is saved and the reply is an
                // empty Ok map.
                SaveSessionPlayer();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdCampaignUnfreezeHero)
            {
                // Unfreezing is acknowledged the same way as freezing.
                SaveSessionPlayer();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdConsumeDataWithPrizes)
            {
                // The shop purchase or restore runs against the cached player inside the command,
                // which answers its prize results.
                response = ((CmdConsumeDataWithPrizes)command).CreateResponse(cookie);
                if (response != null)
                    responses[i] = response;
            }
			else if (command is CmdConsumeGold)
			{
                // Accepts any positive amount, or -50 and below, and rejects -49 to 0: 10 and -60
                // pass, -20 and 0 fail. An accepted amount only saves the session player; no gold
                // is moved in this branch.
                if (((CmdConsumeGold)command).Amount>0 || ((CmdConsumeGold)command).Amount<=-50)
                {
                    SaveSessionPlayer();
    				Dictionary<string, object> parameters = new Dictionary<string, object>() ;
    				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
    				
    				// Create response.
    				responses[i] = response;
                }
                else
                {
                    response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Error, null);
                    response.SetError("Invalid amount");
                    
                    // Create response.
                    responses[i] = response;
                }
			}
			else if (command is CmdConsumeGems)
			{
                // Only positive gem amounts the player holds are accepted, and they buy the resources;
                // zero, negatives and more gems than the player holds get an error.
                PlayerData playerData = DataCache.GetPlayerData(((CmdConsumeGems)command).PlayerId);
                if (((CmdConsumeGems)command).Amount>0 && playerData.Gems >= ((CmdConsumeGems)command).Amount)
                {
                    // Runs only after both checks pass; the cached player is then saved.
                    playerData.BuyResources(((CmdConsumeGems)command).Resources);
                    SetPlayerData(playerData);
    				Dictionary<string, object> parameters = new Dictionary<string, object>() ;
    				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
    				
    				// Create response.
    				responses[i] = response;
                }
                else
                {
                    response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Error, null);
                    response.SetError("Invalid amount");
                    
                    // Create response.
                    responses[i] = response;
                }
			}
			else if (command is CmdRechargeEnergy)
			{
				// Both energies fill for their gems.
				PlayerData playerData = DataCache.GetPlayerData(((CmdRechargeEnergy)command).PlayerId);
				// The price is EnergyFullRecoveryCostGems. Below it the reply is an error and the
				// player is neither changed nor saved.
				bool paid = playerData.Gems >= GameConstants.EnergyFullRecoveryCostGems;
				if (paid)
				{
					// Recharging uses the current server time, taken from realtimeSinceStartup
					// like the other time-based branches.
					playerData.RechargeEnergyWithGems(Time.realtimeSinceStartup.ConvertToUnixSecondsUTC());
					SetPlayerData(playerData);
				}
				responses[i] = new GameServerCommandResponse(command.Id, paid ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
			}
			else if (command is CmdCreateQuestArenaBattleData)
			{
				// Quest arena battles, their collects and quest templates are answered by the
				// commands themselves.
				responses[i] = ((CmdCreateQuestArenaBattleData)command).ExecuteBattle();
			}
			else if (command is CmdQuestArenaCollect)
			{
				responses[i] = ((CmdQuestArenaCollect)command).CreateResponse();
			}
			else if (command is CmdGetQuestTemplate)
			{
				responses[i] = ((CmdGetQuestTemplate)command).CreateResponse();
			}
			else if (command is CmdStartTutorial || command is CmdNextTutorialStep)
			{
				// A known tutorial starts, or the active one goes on; the step the player reaches sets its state.
				int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
				// The two command types share this branch; start is null for a next-step command.
				CmdStartTutorial start = command as CmdStartTutorial;
				PlayerData playerData = DataCache.GetPlayerData((start != null) ? start.PlayerId : ((CmdNextTutorialStep)command).PlayerId);
				// Starting needs a tutorial with at least one step, which GetNextStep from
				// int.MinValue finds. Going on needs an active tutorial. A failed check changes
				// nothing, but the player is still saved and the reply is an error.
				bool ok = (start != null) ? DataCache.MasterListTutorialSteps.GetNextStep(start.TutorialId, int.MinValue) != null : playerData.ActiveTutorialId != null;
				if (ok && start != null)
					playerData.StartTutorial(start.TutorialId, serverTime, playerData.Buildings, playerData.Squad);
				else if (ok)
					playerData.NextTutorialStep(serverTime, playerData.Buildings, playerData.Squad);
				SetPlayerData(playerData);
				responses[i] = new GameServerCommandResponse(command.Id, ok ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
			}
			else if (command is CmdConsumeSpEnergy)
			{
                // Get player data.
                PlayerData playerData = DataCache.GetPlayerData(((CmdConsumeSpEnergy)command).UserId);

                // Create parameters.
				Dictionary<string, object> parameters = new Dictionary<string, object>();
                // The reply carries the cached player's current single-player energy; this branch
                // spends none.
                parameters.Add(ResponseParam.SpEnergy, playerData.SpEnergy);

                // Create response.
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);

				// Create response.
				responses[i] = response;
			}
            else if (command is CmdConsumeMpEnergy)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdConsumeProgressive)
            {
                // Create parameters.
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                
                // Create response.
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdAddToKey)
            {
                CmdAddToKey cmdAddToKey = (CmdAddToKey)command;
                // Only these seven keys are accepted, with an empty Ok map and no change to the
                // player. Any other key is logged and its slot stays null, so the queue answers it
                // with an error.
                if (cmdAddToKey.Key == ResponseParam.SpEnergy ||
                    cmdAddToKey.Key == ResponseParam.MpEnergy ||
                    cmdAddToKey.Key == ResponseParam.RespinNextTime ||
                    cmdAddToKey.Key == ResponseParam.HonorPoints ||
                    cmdAddToKey.Key == ResponseParam.EasyLevel ||
                    cmdAddToKey.Key == ResponseParam.MediumLevel ||
                    cmdAddToKey.Key == ResponseParam.HardLevel)
                {
                    // Create parameters.
                    Dictionary<string, object> parameters = new Dictionary<string, object>();

                    // Create response.
                    response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);

                    // Create response.
                    responses[i] = response;
                }
                else
                {
                    Debug.LogError("CmdAddToKey: key not supported " + cmdAddToKey.Key);
                    responses[i] = null;
                }
            }
            else if (command is CmdBuildingUpgradeStart)
            {
                // Building commands use the current server time from realtimeSinceStartup and
                // change the buildings object the command carries.
                int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();

                CmdBuildingUpgradeStart cmdBuildingUpgradeStart = (CmdBuildingUpgradeStart)command;
                // These buildings arrive with the command; the changes below happen on that
                // object, and the reply sends the same object back.
                BuildingsData buildingData = cmdBuildingUpgradeStart.BuildingsData;
                // The building is found by the command's own Id field, which hides the base
                // command id.
                BuildingData building = buildingData.GetBuildingData(cmdBuildingUpgradeStart.Id);

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add(ResponseParam.BuildingsData, cmdBuildingUpgradeStart.BuildingsData);
                // The owner is found through the buildings' player id, which is set when the
                // player is created.
                PlayerData player = DataCache.GetPlayerData(buildingData.PlayerId);
                bool started = true;

                // The training grounds train the hero in the given slot instead of upgrading.
                // started stays true, so the reply is Ok.
                if (cmdBuildingUpgradeStart.Id == BuildingData.TRAINING_GROUNDS_ID)
                {
                    player.StartTrainingHero(cmdBuildingUpgradeStart.Hero, cmdBuildingUpgradeStart.Slot, serverTime);
                    TrainingGroundsData data = (TrainingGroundsData)building;
                    // For every slot the training grounds hold, a premium hero prize is made that
                    // ends at that slot's complete time. It goes into the reply keyed by command
                    // id and slot, 17_0 and 17_1 for command 17 with two slots, and into the prize
                    // list.
                    for (int slot = 0; slot < data.GetHeroesInTrainingCount(); slot++)
                    {
                        PrizeData prize = PrizeData.CreateHeroPremium(cmdBuildingUpgradeStart.CommandId + "_" + slot, DataCache.GetRndHeroId(), 1, 1);
                        prize.EndTime = data.GetCompleteTime(slot);
                        prize.Origin = PrizeOrigin.FromTrainingGrounds;

                        // The list is created on the first training prize and kept across later
                        // commands.
                        if (prizes == null) prizes = new List<PrizeData>();

                        data.StartTrainingHero(slot, prize.EndTime);

                        parameters.Add(cmdBuildingUpgradeStart.CommandId + "_" + slot, prize);
                        prizes.Add(prize);
                    }
                }
                else
                {
                    // Past the simultaneous limit, or without the price, the upgrade is refused.
                    started = player.StartUpgradeBuilding(building, serverTime);
				}
				
				// Check if it's first time.
				if (buildingData.PlayerId != null){
					// Every start whose buildings name an owner stamps the current time into
					// TimeWhenFirstBuildingUpgraded.
					PlayerData playerData = DataCache.GetPlayerData(buildingData.PlayerId);
					playerData.TimeWhenFirstBuildingUpgraded = serverTime;
				}

                parameters.Add(ResponseParam.PlayerData, player);
                // The status follows started; the player goes into the reply and is saved either
                // way.
                response = new GameServerCommandResponse(command.Id, started ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, parameters);
                SetPlayerData(player);
                
                // Create response.
                responses[i] = response;
            }
			else if (command is CmdBuildingUpgradeCancel)
			{
				CmdBuildingUpgradeCancel cmdBuildingUpgradeCancel = (CmdBuildingUpgradeCancel)command;
				BuildingsData buildingData = cmdBuildingUpgradeCancel.BuildingsData;
				BuildingData building = buildingData.GetBuildingData(cmdBuildingUpgradeCancel.Id);
				
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add(ResponseParam.BuildingsData, cmdBuildingUpgradeCancel.BuildingsData);

				// Cancelling zeroes the end time and keeps the level; no player is saved in this
				// branch.
				building.CancelUpgrade();
				
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdBuildingUpgradeCheat)
			{
				CmdBuildingUpgradeCheat cmdBuildingUpgradeCheat = (CmdBuildingUpgradeCheat)command;
				BuildingsData buildingData = cmdBuildingUpgradeCheat.BuildingsData;
				BuildingData building = buildingData.GetBuildingData(cmdBuildingUpgradeCheat.Id);
				
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add(ResponseParam.BuildingsData, cmdBuildingUpgradeCheat.BuildingsData);

				// Moves the end time 60 seconds earlier; each repeated cheat takes another 60.
				building.CheatAddTime(-60);
				
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdBuildingUpgradeComplete)
			{
				CmdBuildingUpgradeComplete cmdBuildingUpgradeComplete = (CmdBuildingUpgradeComplete)command;
				BuildingsData buildingData = cmdBuildingUpgradeComplete.BuildingsData;
				BuildingData building = buildingData.GetBuildingData(cmdBuildingUpgradeComplete.Id);
				
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add(ResponseParam.BuildingsData, cmdBuildingUpgradeComplete.BuildingsData);
				
				// An upgrade ends when its time is up, or sped up for gems.
				int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
				PlayerData player = DataCache.GetPlayerData(buildingData.PlayerId);
				// The cached player decides the outcome. It is saved and sent back whether or not
				// the upgrade ended, and the status follows the result.
				bool ended = cmdBuildingUpgradeComplete.Speedup ? player.SpeedupUpgradeBuilding(building, player.Squad, serverTime) : player.EndUpgradeBuilding(building, player.Squad, serverTime);
				SetPlayerData(player);
				parameters.Add(ResponseParam.PlayerData, player);
				
				response = new GameServerCommandResponse(command.Id, ended ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdHeroTrainingComplete)
			{
                int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
				CmdHeroTrainingComplete cmdHeroTrainingComplete = (CmdHeroTrainingComplete)command;
				TrainingGroundsData data = cmdHeroTrainingComplete.BuildingsData.TrainingGrounds;
				
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add(ResponseParam.BuildingsData, cmdHeroTrainingComplete.BuildingsData);

				// With Refresh a new premium hero prize is made for the slot. It ends at that
				// slot's complete time and is keyed by the command id alone.
				if (cmdHeroTrainingComplete.Refresh) {
					PrizeData prize = PrizeData.CreateHeroPremium(cmdHeroTrainingComplete.CommandId + "_" + cmdHeroTrainingComplete.Slot, DataCache.GetRndHeroId(), 1, 1);
					prize.EndTime = data.GetCompleteTime(cmdHeroTrainingComplete.Slot);
					prize.Origin = PrizeOrigin.FromTrainingGrounds;
					// Collect prize.
					parameters.Add(cmdHeroTrainingComplete.CommandId, prize);
				}

				PlayerData player = DataCache.GetPlayerData(cmdHeroTrainingComplete.BuildingsData.PlayerId);
				// The cached player ends the training and is saved. The command's buildings only
				// feed the prize and the reply.
				player.EndTrainingHero(cmdHeroTrainingComplete.Slot, cmdHeroTrainingComplete.Refresh, serverTime);
				SetPlayerData(player);
				
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdDonationStart)
			{
				CmdDonationStart cmdDonationStart = (CmdDonationStart)command;
				BuildingsData buildingData = cmdDonationStart.BuildingsData;
				BuildingData building = buildingData.GetBuildingData(cmdDonationStart.Id);
				
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add(ResponseParam.BuildingsData, cmdDonationStart.BuildingsData);

                int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
				// Starts the named building's upgrade at the current time. StartUpgrade reads the
				// next level's row, so the building must be below its last level.
				building.StartUpgrade(serverTime);
				
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdMinesCollect)
			{
                int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
				CmdMinesCollect cmdMinesCollect = (CmdMinesCollect)command;
				BuildingsData buildingData = cmdMinesCollect.BuildingsData;
				MinesData building = buildingData.Mines;
			
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add(ResponseParam.BuildingsData, cmdMinesCollect.BuildingsData);

                // CollectFromServer stores in lastCoins the gold produced since the last collect,
                // up to capacity. Collect then adds it to the player, up to the player's gold
                // capacity, and resets the collect time.
                building.CollectFromServer(serverTime);
				// The reply reports lastCoins, not what the player gained: with 500 produced and
				// room for 100, it says 500 and the player gains 100.
				int collectedGold = building.lastCoins;

				building.Collect(serverTime, DataCache.GetPlayerData(cmdMinesCollect.PlayerId));
				// Collect changed the cached player's gold, so that player is saved.
				SetPlayerData(DataCache.GetPlayerData(cmdMinesCollect.PlayerId));
				
				parameters.Add(ResponseParam.GoldCollected, collectedGold);
			
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdFindOpponent)
			{
                Dictionary<string, object> parameters = new Dictionary<string, object>();

				PlayerData opponentData = null;
				// The requester is the cached player with the sender's id. Its honor is given to a
				// bot opponent, and it pays for the search.
				PlayerData requester = DataCache.GetPlayerData(((CmdFindOpponent)command).CurrentPlayerId);

                // This is a quick fix for matchmaking, we should check if this is still necessary.
				// Get friend id
				// The opponent data we'll use is the player's most recent friend.
				List<FriendData> friends = DataCache.GetPlayerData(((CmdFindOpponent)command).CurrentPlayerId).Friends;
				if(friends.Count > 0) {
					opponentData = DataCache.GetPlayerData(friends[0].PlayerId);
					parameters.Add("isFriend", "yes");
				}
                // End of quick fix.

                if (opponentData==null) {

					// Check in cache for opponents.
	                DevToDev.AnalyticsWrapper.LogEvent("FindOpponentPlayerCache"+DataCache.GetNumPlayerData());
	                // Reached only when no friend was taken. A random cached player is tried once,
	                // and the requester or the last opponent is discarded rather than redrawn.
	                opponentData = DataCache.GetRandomPlayerData();
					// Neither the requester nor the last opponent is found again.
					if (opponentData != null && (opponentData == requester || opponentData.PlayerId == lastOpponentId))
						opponentData = null;
				}

                // Bots are used when neither a friend nor a cached player qualifies. With six bots
                // and at most one excluded as the last opponent, at least five remain to pick
                // from.
                if (opponentData==null){
                    DevToDev.AnalyticsWrapper.LogEvent("FindOpponentBots");

                    // If there's not players, then we need a fake one from the list.
                    opponentData = fakeOpponents.FindAll(bot => bot.PlayerId != lastOpponentId).GetRandom().Clone();
                    // Clone the data to avoid modifying the team that even players are using!
                    if (opponentData.Squad!=null)
                    {
                        opponentData.Squad = (SquadData)opponentData.Squad.Clone();
                    }
                    // A bot is matched at the requester's honor.
                    opponentData.HonorPoints = requester.HonorPoints;
                }

                // The opponent goes into the reply whether or not the search is paid for.
                parameters.Add("opponentPlayerData", opponentData);

                // The search costs the requester its find-opponent gold; without it none is found.
                bool paid = requester.Gold >= requester.SelectOpponentCost;
                if (paid)
                {
                    requester.RemoveFindOpponentCost();
                    SetPlayerData(requester);
                    // The opponent is remembered only on a paid search, so a refused search does
                    // not exclude that player next time.
                    lastOpponentId = opponentData.PlayerId;
                }
                // The status follows the payment: Ok once the cost has been taken, otherwise an
                // error.
                response = new GameServerCommandResponse(command.Id, paid ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, parameters);
                
                // Create response.
                responses[i] = response;
			}
            else if (command is CmdCampaignRefreshProgress)
            {
                response = ((CmdCampaignRefreshProgress)command).CreateResponse();
                if (response != null)
                    responses[i] = response;
            }
			else if (command is CmdCampaignBuyFrozenHeroSlot)
			{
                CmdCampaignBuyFrozenHeroSlot campaignBuyFrozenHeroSlotCommand = (CmdCampaignBuyFrozenHeroSlot) command;

                response = campaignBuyFrozenHeroSlotCommand.CreateResponse(DataCache.GetPlayerData(campaignBuyFrozenHeroSlotCommand.UserId).newFrozenSlotCost);

				// Create response.
				responses[i] = response;
			}
			else if (command is CmdAltarRecruit)
			{
				CmdAltarRecruit campaignAltarRecruit = (CmdAltarRecruit) command;
				PlayerData playerData = DataCache.GetPlayerData(campaignAltarRecruit.UserId);

				// The hero's master row supplies the family key of the resource the recruit
				// spends.
				string heroId = campaignAltarRecruit.AltarEntry.Hero.AvatarId;
				AvatarEntry heroMaster = DataCache.MasterListHeroes.GetEntry(heroId);

				// Recruiting removes one unit of that resource; the inventory is then sent back
				// under the key Armory.
				playerData.Inventory.RemoveResources(heroMaster.FamilyKey, 1);

				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Armory", playerData.Inventory);
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdAchievementClaim)
			{
                // The prize of the claim, or a refusal, comes from the command.
                response = ((CmdAchievementClaim)command).CreateResponse(cookie);
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdMasterFeedData)
			{
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
				
				// Create response.
				responses[i] = response;
			}
			else if (command is CmdTransmutationTrade)
			{
				// The trade or pull is settled against the cached player inside the command.
				response = ((CmdTransmutationTrade)command).CreateResponse(cookie);
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdChatRefreshChannel)
			{
				response = ((CmdChatRefreshChannel)command).CreateResponse();
				if (response != null)
					responses[i] = response;
			}
			else if (command is CmdChatSendMessage)
			{
				response = ((CmdChatSendMessage)command).CreateResponse();
				if (response != null)
					responses[i] = response;
			}
            else if (command is CmdReleaseHero)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, parameters);
                
                // Create response.
                responses[i] = response;
            }
            else if (command is CmdShopOpenChest)
            {
                response = ((CmdShopOpenChest) command).CreateResponse(DataCache.MasterListShopChestRates, cookie);
                if (response != null)
                    responses[i] = response;
            }
			else if (command is CmdVaultCollect)
			{
                CmdVaultCollect cmdVaultCollect = (CmdVaultCollect)command;
                // A request that names no vault rolls the first one, open to every player offline.
                if (cmdVaultCollect.VaultId == null) cmdVaultCollect.VaultId = DataCache.MasterListVaults.GetKeys()[0];
                // The vault id defaults to the first vault before this lookup, so a request
                // without an id still finds a vault.
                PlayerData playerData = DataCache.GetPlayerData(cmdVaultCollect.UserId);
                VaultEntry vaultEntry = DataCache.MasterListVaults.GetEntry(cmdVaultCollect.VaultId);

                // An unknown vault id leaves the slot null, and the queue answers it with an
                // error.
                if (vaultEntry!=null)
                {
                    // && binds tighter than ||, so each side pairs one currency type with its own
                    // balance: a gold vault checks gold, a gem vault checks gems, and any other
                    // type fails.
                    if (vaultEntry.CurrencyType == VaultCurrencyType.Gold && playerData.Gold >= vaultEntry.CurrencyAmount ||
                    vaultEntry.CurrencyType == VaultCurrencyType.Gem && playerData.Gems >= vaultEntry.CurrencyAmount)
                    {
                        // CreateResponse adds the prize to the player it reads from the cache. The
                        // price is then taken from playerData here, and that player is saved.
                        response = cmdVaultCollect.CreateResponse( DataCache.MasterListVaults, cookie);
                        // Currency is deducted only after the response is created.
                        switch (vaultEntry.CurrencyType) {
                        case VaultCurrencyType.Gold:
                            playerData.Gold -= vaultEntry.CurrencyAmount;
                            break;
                        case VaultCurrencyType.Gem:
                            playerData.Gems-= vaultEntry.CurrencyAmount;
                            break;
                        }
                        SetPlayerData(playerData);
                    }
                    else
                    {
                        // A balance short of the price gives an error with a description, and
                        // nothing is changed or saved.
                        response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Error, null);
                        response.SetError("You are broke");
                    }

                    responses[i] = response;
				}
			}
			else
			{
				// A command of no listed type is logged and its slot stays null, which the queue
				// answers with an error.
				Debug.LogError("The command isn't supported by the dummy server: " + command.VerboseToString());
			}
		}
		
		// All replies are handled together, after every command has run.
		HandleResponses(responses);
		
		// Cleared after the callbacks, so the next frame's DoUpdate returns at once until a new
		// dispatch.
		pendingCommands = null;
		executeAtTime = 0;
	}

    /// <summary>
    /// Six bots, each with three heroes at Quality3 and HonorPoints -1. Battle creation and
    /// CmdFindOpponent replace -1 with the requester's honor.
    /// </summary>
    private void InitFakeOpponents()
    {
        fakeOpponents = new List<PlayerData>();

        // One working squad is refilled for each bot, and that bot gets its Clone. The empty squad
        // set on each bot just before is replaced by that Clone.
        SquadData squad = new SquadData();

        PlayerData player1 = new PlayerData();
        player1.PlayerId = "dummyBot1";
        player1.Name = "Dummy 1";
        player1.HonorPoints = -1;
        player1.Squad = new SquadData();
        squad.SetHeroData(0, "zCh_zKold", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(1, "hood013", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(2, "mage014", HeroQuality.Quality3, 1, "", "", "");
        player1.Squad = (SquadData)squad.Clone();
        fakeOpponents.Add(player1);
        
        PlayerData player2 = new PlayerData();
        player2.PlayerId = "dummyBot2";
        player2.Name = "Dummy 2";
        player2.HonorPoints = -1;
        player2.Squad = new SquadData();
        squad.SetHeroData(0, "thief016", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(1, "thief015", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(2, "marksmen015", HeroQuality.Quality3, 1, "", "", "");
        player2.Squad = (SquadData)squad.Clone();
        fakeOpponents.Add(player2);
        
        PlayerData player3 = new PlayerData();
        player3.PlayerId = "dummyBot3";
        player3.Name = "Dummy 3";
        player3.HonorPoints = -1;
        player3.Squad = new SquadData();
        squad.SetHeroData(0, "mage018", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(1, "marksmen017", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(2, "mage017", HeroQuality.Quality3, 1, "", "", "");
        player3.Squad = (SquadData)squad.Clone();
        fakeOpponents.Add(player3);
        
        PlayerData player4 = new PlayerData();
        player4.PlayerId = "dummyBot4";
        player4.Name = "Dummy 4";
        player4.HonorPoints = -1;
        player4.Squad = new SquadData();
        squad.SetHeroData(0, "assassin014", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(1, "thief017", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(2, "thief014", HeroQuality.Quality3, 1, "", "", "");
        player4.Squad = (SquadData)squad.Clone();
        fakeOpponents.Add(player4);
        
        PlayerData player5 = new PlayerData();
        player5.PlayerId = "dummyBot5";
        player5.Name = "Dummy 5";
        player5.HonorPoints = -1;
        player5.Squad = new SquadData();
        squad.SetHeroData(0, "warrior027", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(1, "warrior024", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(2, "warrior021", HeroQuality.Quality3, 1, "", "", "");
        player5.Squad = (SquadData)squad.Clone();
        fakeOpponents.Add(player5);
        
        PlayerData player6 = new PlayerData();
        player6.PlayerId = "dummyBot6";
        player6.Name = "Dummy 6";
        player6.HonorPoints = -1;
        player6.Squad = new SquadData();
        squad.SetHeroData(0, "druid020", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(1, "marksmen016", HeroQuality.Quality3, 1, "", "", "");
        squad.SetHeroData(2, "shaman025", HeroQuality.Quality3, 1, "", "", "");
        player6.Squad = (SquadData)squad.Clone();
        fakeOpponents.Add(player6);
    }
}
