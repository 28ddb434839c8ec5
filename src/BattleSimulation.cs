/*
 * Builds and runs one battle on the simulation. InitSimulation must come first. It assembles the
 * manager template, creates the simulation with the given seed and adds one team manager per side.
 * It then spawns the avatars and terrain blocks from the world map, registers cover points, and
 * feeds member stats to both teams before initializing the simulation. Step then advances one tick
 * at a time, and once an end condition is met it stores the result in EndStats. Destroy tears the
 * simulation down and clears the view mapping.
 */
using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// Where the battle stands: None before init, WaitingEndCondition while it runs, and after the end,
/// how many sides still had living avatars.
/// </summary>
public enum BattleEndCondition
{
    None,
    WaitingEndCondition,
    BothAlive,
    OneAlive,
    AllAlive,
    NoneAlive,   
}

public class BattleSimulation
{            
    /// <summary>
    /// Created in InitSimulation and null before then; Destroy handles the null case.
    /// </summary>
    private Simulation simulation;

    /// <summary>
    /// The template is built by CreateSimulationTemplate. The parameter objects below are kept so
    /// that InitSimulation can fill in values, such as the user events, after the template is built
    /// and before the simulation is created from it.
    /// </summary>
    private SimulationTemplate simulationTemplate;
    private WorldParameters worldParameters;
    private DeterministicRandomParameters randomParameters;
    private BattleUserEventsManagerParameters battleUserEventsManagerParameters;
    private AvatarsManagerParameters avatarsManagerParameters;

    private WorldMap worldMap;
    private AvatarsManager avatarsManager;
    private BattleUserEventsManager battleUserEventsManager;
    /// <summary>
    /// Maps a simulation entity id to the map object instance that shows it. It is filled only when
    /// a view is used.
    /// </summary>
    private Dictionary<int, WorldMapEntity> entityWorldMapObjectDictionary = new Dictionary<int, WorldMapEntity>();

    /// <summary>
    /// Copied from the battle data. With both sides alive, Step ends the battle once fixedTime
    /// reaches this value.
    /// </summary>
    private fint battleTime;
    private BattleEndCondition endCondition = BattleEndCondition.None;
    private BattleEndStats endStats;

    public Simulation Simulation { get { return simulation; } }
    public BattleEndCondition EndCondition { get { return endCondition; } }

    /// <summary>
    /// Null until the battle has ended.
    /// </summary>
    public BattleEndStats EndStats { get { return endStats; } }
    
    /// <summary>
    /// Registers each manager the battle needs, along with its parameter object when it takes one.
    /// </summary>
    private void CreateSimulationTemplate()
    {
        simulationTemplate = new SimulationTemplate();

        // World
        worldParameters = new WorldParameters();
        // Width and Height are cast to byte, which keeps only the low 8 bits: a width of 300 would
        // be stored as 44.
        worldParameters.size.x = (byte)worldMap.Width;
        worldParameters.size.y = (byte)worldMap.Height;
        worldParameters.map = worldMap;
        simulationTemplate.AddComponentManager<World>(worldParameters);
        
        // Random
        randomParameters = new DeterministicRandomParameters();        
        // The random parameters are created empty; the seed is set later through SetRandomSeed.
        simulationTemplate.AddComponentManager<DeterministicRandom>(randomParameters);

        // BattleUserEventsManagerParameters
        battleUserEventsManagerParameters = new BattleUserEventsManagerParameters();
        simulationTemplate.AddComponentManager<BattleUserEventsManager>(battleUserEventsManagerParameters);
        
        // AvatarsManager
        avatarsManagerParameters = new AvatarsManagerParameters();
        // Fixed at 5 for every battle, whatever the squad data holds.
        avatarsManagerParameters.maxTeamMembers = 5;
        simulationTemplate.AddComponentManager<AvatarsManager>(avatarsManagerParameters);

        // Behavior
        simulationTemplate.AddComponentManager<SimulationBehaviorManager>();

        // Pathfinder, before any walker is spawned
        simulationTemplate.AddComponentManager<WorldPathFinder>();
        

        // BattleDirectorManager
        simulationTemplate.AddComponentManager<BattleDirectorManager>();

        simulationTemplate.AddComponentManager<CoverPointsManager>();
        simulationTemplate.AddComponentManager<GearManager>();
    }

    public void InitSimulation(ISimulationListener simulationListener, 
                               BattleData battleConfig,                                
                               WorldMap newWorldMap, 
                               int seed, 
                               bool useView,
                               bool playerAutomaticSkillActivation,
                               bool enemyAutomaticSkillActivation)
    {
        Simulation.useView = useView;
        
        this.worldMap = newWorldMap;

        // The template must exist before the next line, which puts the user events into its
        // parameter object.
        CreateSimulationTemplate();
        battleUserEventsManagerParameters.userEvents = battleConfig.userEvents;
        battleTime = battleConfig.battleTime;
        
        simulation = new Simulation();
        // This is the first of two Init calls. The parameterless one at the end runs after the
        // teams, entities, cover points and stats have been added.
        simulation.Init(simulationTemplate, simulationListener);

        // Seeded before any team or entity is added.
        simulation.SetRandomSeed(seed);
                
        avatarsManager = simulation.GetManager<AvatarsManager>();

        // One BattleTeamManager per side, each given its team, its squad data, and whether its
        // skills activate on their own.
        BattleTeamManagerParameters playerTeamParameters = new BattleTeamManagerParameters();
        playerTeamParameters.avatarTeam = AvatarTeam.Player;
        playerTeamParameters.battleTeam = battleConfig.playerSquadData;        
        playerTeamParameters.automaticSkillActivation = playerAutomaticSkillActivation;

        BattleTeamManagerParameters enemyTeamParameters = new BattleTeamManagerParameters();
        enemyTeamParameters.avatarTeam = AvatarTeam.Enemy;        
        enemyTeamParameters.battleTeam = battleConfig.EnemySquadData;
        enemyTeamParameters.automaticSkillActivation = enemyAutomaticSkillActivation;
        
        // Both sides use the same manager type and are told apart by their team, as the later
        // GetManager calls with AvatarTeam show.
        simulation.AddManager<BattleTeamManager>(playerTeamParameters);   
        simulation.AddManager<BattleTeamManager>(enemyTeamParameters);

        battleUserEventsManager = simulation.GetManager<BattleUserEventsManager>();

        // Positions come from GetCellCenterPosition on World.
        AddEntitiesFromWorldMap(useView);        

        // Runs after the entities have been added and places the cover points on the world cells.
        AddCoverPoints();        

        // Update member battle stats
        BattleTeamManager playerTeamManager = simulation.GetManager<BattleTeamManager>(AvatarTeam.Player);
        BattleTeamManager enemyTeamManager = simulation.GetManager<BattleTeamManager>(AvatarTeam.Enemy);

        // Both teams receive the same three stat collections, and each CalculateStats then works
        // over them.
        playerTeamManager.AddMemberStats(Member.Stats.GetCollection(CollectionType.Hero));
        playerTeamManager.AddMemberStats(Member.Stats.GetCollection(CollectionType.Gear));
        playerTeamManager.AddMemberStats(Member.Stats.GetCollection(CollectionType.Talent));

        enemyTeamManager.AddMemberStats(Member.Stats.GetCollection(CollectionType.Hero));
        enemyTeamManager.AddMemberStats(Member.Stats.GetCollection(CollectionType.Gear));
        enemyTeamManager.AddMemberStats(Member.Stats.GetCollection(CollectionType.Talent));
        
        playerTeamManager.CalculateStats();
        enemyTeamManager.CalculateStats();


        simulation.Init();

        // Runs after the seed and the final Init, so the gear members draw from the seeded random
        // manager.
        RandomizeSimulationBehaviors();

        // Marks the battle as running. Step does not read this value.
        endCondition = BattleEndCondition.WaitingEndCondition;
    }

    /// <summary>
    /// One tick of the battle. It ends when one side or neither is left, or with both left when the
    /// battle time is up; the winner is the side left alone. Steps after the end do nothing.
    /// </summary>
    public void Step()
    {
        // endStats also serves as the ended flag, so the simulation is never updated after the
        // battle is decided.
        if (endStats != null)
            return;

        // The tick runs first, so the alive counts below see its result.
        simulation.Update();

        int playerAlive = avatarsManager.CountAlive(AvatarTeam.Player);
        int enemyAlive = avatarsManager.CountAlive(AvatarTeam.Enemy);
        // When both sides are alive, only reaching battleTime ends the battle, as BothAlive with
        // no winner.
        if (playerAlive > 0 && enemyAlive > 0)
        {
            // Returning here leaves endStats null, so the next Step carries on.
            if (simulation.fixedTime < battleTime)
                return;
            endCondition = BattleEndCondition.BothAlive;
        }
        else
        {
            // If one side still has living avatars the condition is OneAlive; if neither side
            // does, NoneAlive.
            endCondition = (playerAlive + enemyAlive > 0) ? BattleEndCondition.OneAlive : BattleEndCondition.NoneAlive;
        }

        endStats = new BattleEndStats();
        // The winner stays None after a time-out or when both sides are wiped out.
        endStats.WinningTeam = AvatarTeam.None;
        if (endCondition == BattleEndCondition.OneAlive)
            endStats.WinningTeam = (playerAlive > 0) ? AvatarTeam.Player : AvatarTeam.Enemy;
        // Each team manager builds its own end stats at the moment the battle ends.
        endStats.PlayerStats = simulation.GetManager<BattleTeamManager>(AvatarTeam.Player).GetEndStats();
        endStats.EnemyStats = simulation.GetManager<BattleTeamManager>(AvatarTeam.Enemy).GetEndStats();
    }

    /// <summary>
    /// Sends the RandomizeValues event, carrying the simulation's random manager, to each gear
    /// member in the gear manager's collection.
    /// </summary>
    private void RandomizeSimulationBehaviors()
    {
        foreach (MemberInstance memberInstance in simulation.GetManager<GearManager>().EntityCollection)
        {
            memberInstance.SendEvent(MemberEventId.RandomizeValues, simulation.GetManager<DeterministicRandom>());
        }
    }

    /// <summary>
    /// Copies the cover positions and types from each map cell onto the matching world cell. Each
    /// point's id is its index within its cell, so ids repeat across cells.
    /// </summary>
    private void AddCoverPoints()
    {
        World worldPathfinderManager = simulation.GetManager<World>();
        
        for (int cellY = 0; cellY < worldPathfinderManager.CellCountY; cellY++)
        {
            for (int cellX = 0; cellX < worldPathfinderManager.CellCountX; cellX++)
            {
                WorldCell cell = worldPathfinderManager.GetCell(cellX, cellY);
                
                // Cells missing from the map are skipped, and the world cell fetched above is left
                // without cover.
                MapCellData topCell = worldMap.GetCell(cellX, cellY);
                if (topCell == null)
                    continue;
                
                // coverTypes is read at the same index, so it must be at least as long as
                // coverPositions.
                int coverPositionsCount = topCell.coverPositions.Length;
                for (int i = 0; i < coverPositionsCount; i++)
                {                    
                    FVector2 position = topCell.coverPositions[i];
                    int coverPointId = i;
                    CoverType coverType = topCell.coverTypes[i];

                    CoverPoint coverPoint = new CoverPoint(position, coverPointId, coverType);                    

                    cell.AddCoverPoint(coverPoint);

                    ConsoleLog.Log("Map CoverPoint " + coverPointId + ": " + coverPoint.position);
                }                                
            }
        }
    }

    /// <summary>
    /// Spawns the player avatars and then the enemy avatars, in each team's sorted order. It then
    /// creates a Block for each terrain map object that carries block parameters. Without a view,
    /// each avatar gets bare view props holding its end position.
    /// </summary>
    private void AddEntitiesFromWorldMap(bool useView)
    {
        // Aliados
        {
            MapSpawnPositionsData playerSpawnPositions = worldMap.GetPlayerSpawnsPositions();
            MapSpawnPositionsData playerEndPositions = worldMap.GetPlayerEndPositions();

            BattleTeamManager playerTeam = simulation.GetManager<BattleTeamManager>(AvatarTeam.Player);

            // The i-th sorted avatar takes the i-th spawn cell and the i-th end cell, so the map
            // needs at least as many of each as the team has avatars.
            int count = playerTeam.SortedAvatars.Length;

            for (int i = 0; i < count; i++)
            {
                Avatar avatar = simulation.AddEntityImmediately<Avatar>(playerTeam.SortedAvatars[i], true);

                IntVector2 spawnCell = playerSpawnPositions.cells[i];
                IntVector2 endCell = playerEndPositions.cells[i];

                if (useView)
                {
                    // Links the avatar's entity id to the map instance at its spawn index, for the
                    // view.
                    entityWorldMapObjectDictionary.Add(avatar.EntityId, playerSpawnPositions.instances[i] as EntityWorldMapInstanceBase);
                                        
                    // With a view, SetupUnitSlowProps provides the props, and the end position is
                    // then overwritten with the end cell's center, the same value the path without
                    // a view computes.
                    WorldMapObjectUtility.SetupUnitSlowProps(avatar, avatar.Size, spawnCell, endCell, worldMap);
                    FVector2 spawnPosition = simulation.GetManager<World>().GetCellCenterPosition(spawnCell.x, spawnCell.y);
                    FVector2 endPosition = simulation.GetManager<World>().GetCellCenterPosition(endCell.x, endCell.y);
                    avatar.AvatarWorldMapViewProps.endPosition = endPosition;
                    avatar.Position = spawnPosition;
                }
                else
                {
                    FVector2 position = simulation.GetManager<World>().GetCellCenterPosition(spawnCell.x, spawnCell.y);
                    avatar.Position = position;

                    // Without a view, bare props are created so that end-position nodes, which
                    // need these props, still find one.
                    avatar.AvatarWorldMapViewProps = new AvatarViewProps();
                    avatar.AvatarWorldMapViewProps.endPosition = simulation.GetManager<World>().GetCellCenterPosition(endCell.x, endCell.y); ;
                    avatar.AvatarWorldMapViewProps.spawningTiles = 0;

                }

                // Each avatar's skill is registered with the user events manager right after the
                // avatar is placed.
                battleUserEventsManager.ActivateAvatarSkill(avatar);
            }

        }
        

        // Enemigos
        {
            MapSpawnPositionsData enemySpawnPositions = worldMap.GetEnemySpawnsPositions();

            BattleTeamManager enemyTeam = simulation.GetManager<BattleTeamManager>(AvatarTeam.Enemy);            

            // Enemy spawn cells are matched by index in the same way, and there must be at least
            // as many as the team has avatars.
            int count = enemyTeam.SortedAvatars.Length;

            for (int i = 0; i < count; i++)
            {
                Avatar avatar = simulation.AddEntityImmediately<Avatar>(enemyTeam.SortedAvatars[i], true);

                IntVector2 cell = enemySpawnPositions.cells[i];
                // The enemy column is mirrored: for a width of 20, x = 3 becomes 16.
                cell.x = worldMap.Width - enemySpawnPositions.cells[i].x - 1;

                // Enemies have no end cell. SetupUnitSlowProps gets null, and without a view their
                // end position is the center of their own spawn cell.
                if (useView)
                {
                    entityWorldMapObjectDictionary.Add(avatar.EntityId, enemySpawnPositions.instances[i] as EntityWorldMapInstanceBase);

                    WorldMapObjectUtility.SetupUnitSlowProps(avatar, avatar.Size, cell, null, worldMap);
                    FVector2 position = simulation.GetManager<World>().GetCellCenterPosition(cell.x, cell.y);
                    avatar.Position = position;
                }
                else
                {

                    FVector2 position = simulation.GetManager<World>().GetCellCenterPosition(cell.x, cell.y);
                    avatar.Position = position;

                    avatar.AvatarWorldMapViewProps = new AvatarViewProps();
                    avatar.AvatarWorldMapViewProps.endPosition = simulation.GetManager<World>().GetCellCenterPosition(cell.x, cell.y);
                    avatar.AvatarWorldMapViewProps.spawningTiles = 0;
                }

                battleUserEventsManager.ActivateAvatarSkill(avatar);
            }            
        
        }
        

        // Terrain
        for (int cellY = 0; cellY < worldMap.Height; cellY++)
        {
            // Blocks are created from every map cell that has data, row by row.
            for (int cellX = 0; cellX < worldMap.Width; cellX++)
            {
                MapCellData objectData = worldMap.GetCell(cellX, cellY);

                if (objectData == null)
                    continue;

                // The instance is looked up by the cell's global coordinates, not by the loop's
                // local ones.
                GameObject go  = worldMap.GetCellInstance(objectData.globalCellX, objectData.globalCellY);
                if (go != null)
                {
                    EntityWorldMapInstanceBase entityWorldMapInstanceBase = go.GetComponentInChildren<EntityWorldMapInstanceBase>();

                    // Only the first EntityWorldMapInstanceBase under the cell object is checked;
                    // if it is not a terrain instance, the cell is skipped.
                    if (entityWorldMapInstanceBase == null || !(entityWorldMapInstanceBase is EntityWorldMapTerrainInstance) )
                        continue;

                    EntityWorldMapTerrainInstance entityWorldMapTerrainInstance = (EntityWorldMapTerrainInstance)entityWorldMapInstanceBase;

                    // Only block parameters create an entity. When initialized, the Block
                    // disconnects its world cell.
                    if (entityWorldMapTerrainInstance.simulationParameters != null &&
                        entityWorldMapTerrainInstance.simulationParameters is BlockParameters)
                    {                        
                        BlockParameters parameters = (BlockParameters) entityWorldMapTerrainInstance.simulationParameters;

                        Block block = simulation.AddEntityImmediately<Block>(parameters, true);

                        if (useView)
                        {
                            // Blocks are linked to their terrain instance only when a view is
                            // used.
                            entityWorldMapObjectDictionary.Add(block.EntityId, entityWorldMapTerrainInstance);
                        }                     
                    }

                }
            }
        }
        
    }
    
    /// <summary>
    /// Also works before InitSimulation, since a null simulation is skipped; the view mapping is
    /// cleared either way.
    /// </summary>
    public void Destroy()
    {
        if (simulation != null)
            simulation.Destroy();

        entityWorldMapObjectDictionary.Clear();
    }

}
