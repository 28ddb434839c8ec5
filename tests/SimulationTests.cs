/*
 * Tests the deterministic simulation core without a scene. Create builds a template with an 8 by 8
 * world, a seeded random source, a behavior manager and a path finder, and each fact then calls
 * Simulation.Update directly. Together the facts check repeatable draws, inclusive ranges, bingo
 * bag rates, walker arrival, deferred destruction with its listener calls, and collisions in a
 * shared cell. Create runs only Init(template, listener). Facts that add entities call Init()
 * themselves, and the wall fact does so only after blocking its cells.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using Xunit;

public class SimulationTests
{
    /// <summary>
    /// Records each callback as a string in call order, so a fact can compare the whole sequence at
    /// once.
    /// </summary>
    class Listener : ISimulationListener, ISimulationEntityListener
    {
        public List<string> calls = new List<string>();
        public void EntityAdded(SimulationEntity entity) { calls.Add("added " + entity.id); }
        public void EntityDestroyed(SimulationEntity entity) { calls.Add("destroyed " + entity.id); }
        public void SimulationInitialized() { calls.Add("initialized"); }
    }

    /// <summary>
    /// Destroys its own entity on its first update. updates counts how many updates actually ran.
    /// </summary>
    class SelfDestroyingBehavior : SimulationBehavior
    {
        public int updates;
        protected override void OnUpdate()
        {
            updates++;
            DestroySelfEntity();
        }
    }

    /// <summary>
    /// Collects every transform reported to it through OnCollisionHit.
    /// </summary>
    class Bumper : SimulationComponent, WorldTransformListener
    {
        public List<WorldTransform> hits = new List<WorldTransform>();
        public void OnCollisionHit(WorldTransform other) { hits.Add(other); }
    }

    /// <summary>
    /// The listener may be null, as the random and walker facts pass it.
    /// </summary>
    static Simulation Create(ISimulationListener listener, int seed)
    {
        SimulationTemplate template = new SimulationTemplate();
        WorldParameters world = new WorldParameters();
        world.size = new IntVector2(8, 8);
        template.AddComponentManager<World>(world);
        template.AddComponentManager<DeterministicRandom>(new DeterministicRandomParameters());
        template.AddComponentManager<SimulationBehaviorManager>();
        template.AddComponentManager<WorldPathFinder>();

        Simulation simulation = new Simulation();
        simulation.Init(template, listener);
        simulation.SetRandomSeed(seed);
        return simulation;
    }

    /// <summary>
    /// Twenty draws in [0, 1000] from a fresh simulation seeded with seed.
    /// </summary>
    static List<int> Draws(int seed)
    {
        Simulation simulation = Create(null, seed);
        DeterministicRandom random = simulation.GetManager<DeterministicRandom>();
        List<int> draws = new List<int>();
        for (int i = 0; i < 20; i++)
        {
            draws.Add(random.Range(0, 1000));
        }
        return draws;
    }

    [Fact]
    public void SameSeedGivesSameDrawsAndResetRepeatsThem()
    {
        // Equal seeds give equal sequences, while seeds 7 and 8 must differ somewhere in their
        // twenty draws.
        Assert.Equal(Draws(7), Draws(7));
        Assert.NotEqual(Draws(7), Draws(8));

        DeterministicRandom random = Create(null, 7).GetManager<DeterministicRandom>();
        int first = random.Range(0, 1000);
        fint value = random.NextFint(1, 2);
        // NextFint(1, 2) lands in [1, 2], both ends included.
        Assert.True(value >= 1 && value <= 2);
        // ResetSeed rewinds to the seed's start, so the next Range repeats the first draw even
        // after the NextFint call in between.
        random.ResetSeed();
        Assert.Equal(first, random.Range(0, 1000));
    }

    [Fact]
    public void RangeIncludesBothEndsAndBingoBagKeepsItsChance()
    {
        DeterministicRandom random = Create(null, 3).GetManager<DeterministicRandom>();
        HashSet<int> seen = new HashSet<int>();
        for (int i = 0; i < 200; i++)
        {
            // 200 draws of Range(-1, 1) must produce all of -1, 0 and 1, which shows both ends are
            // included.
            seen.Add(random.Range(-1, 1));
        }
        Assert.Equal(new HashSet<int> { -1, 0, 1 }, seen);

        // A bag built with 30 fires exactly 60 times in 200 tries, 30% of 200, with no drift from
        // the random source.
        BingoBagChance bag = new BingoBagChance(30);
        int happened = 0;
        for (int i = 0; i < 200; i++)
        {
            happened += bag.ShouldHappen(random) ? 1 : 0;
        }
        Assert.Equal(60, happened);
    }

    [Fact]
    public void WalkerReachesGoalAroundBlockedCells()
    {
        Simulation simulation = Create(null, 1);
        World world = simulation.GetManager<World>();
        // Column x = 4 is blocked for y from 0 to 6, leaving y = 7 as the only gap in the 8 by 8
        // world.
        for (int y = 0; y < 7; y++)
        {
            world.GetCell(4, y).cost = WorldCell.COST_INFINITY;
        }
        simulation.Init();

        WorldPathWalkerAStarNew walker = simulation.AddEntityImmediately<WorldPathWalkerAStarNew>(null, true);
        WorldTransform transform = walker.Entity.worldTransform;
        transform.position = world.GetCellCenterPosition(1, 1);
        FVector2 goal = world.GetCellCenterPosition(7, 1);
        walker.WalkTo(goal, null, 2, 0);

        bool passedGap = false;
        for (int i = 0; i < 200 && walker.Walking; i++)
        {
            simulation.Update();
            // passedGap records whether the walker ever stands in cell (4, 7), the only opening,
            // which proves it went around the wall.
            passedGap |= world.GetCellPosition(transform.position) == new IntVector2(4, 7);
        }
        Assert.False(walker.Walking);
        // Arrival is exact: the position equals the goal cell's centre.
        Assert.Equal(goal, transform.position);
        Assert.True(passedGap);
        // Cell (3, 1), next to the wall, has a walkRadius of 2.
        Assert.Equal(2, world.GetCell(3, 1).walkRadius);

        FVector2 start = world.GetCellCenterPosition(1, 1);
        // Walking back with WalkDirection.Backwards must return exactly to the starting centre.
        walker.WalkTo(start, null, 2, 0, false, WalkDirection.Backwards);
        for (int i = 0; i < 200 && walker.Walking; i++)
        {
            simulation.Update();
        }
        Assert.Equal(start, transform.position);

        WorldPathWalkerAStarOld oldWalker = simulation.AddEntityImmediately<WorldPathWalkerAStarOld>(null, true);
        oldWalker.WalkTo(new FVector2(fint.One / 10, fint.One / 10), null, 2, 0);
        // After a single update the old walker is no longer walking.
        simulation.Update();
        Assert.False(oldWalker.Walking);
    }

    [Fact]
    public void FlowWalkerHeadsStraightForItsTargetAndStopsNearIt()
    {
        Simulation simulation = Create(null, 1);
        simulation.Init();
        World world = simulation.GetManager<World>();
        WorldPathWalkerFlow walker = simulation.AddEntityImmediately<WorldPathWalkerFlow>(null, true);
        WorldTransform transform = walker.Entity.worldTransform;
        transform.position = world.GetCellCenterPosition(1, 1);
        FVector2 goal = world.GetCellCenterPosition(7, 1);
        walker.WalkTo(goal, null, 2, 0);

        for (int i = 0; i < 200 && walker.Walking; i++)
        {
            simulation.Update();
            // On an open world the route stays on the goal's row, with y within 0.1 of the goal's
            // at every step.
            Assert.True(fint.Abs(transform.position.y - goal.y) < fint.One / 10);
        }
        Assert.False(walker.Walking);
        // The flow walker stops near the goal rather than on it, within a squared distance of 1.5.
        Assert.True((transform.position - goal).sqrMagnitude <= 1.5f);
    }

    [Fact]
    public void StepUpdatesBehaviorsAndDefersDestroyToItsEnd()
    {
        Listener listener = new Listener();
        Simulation simulation = Create(listener, 1);
        simulation.Init();

        SelfDestroyingBehavior behavior = simulation.AddEntityImmediately<SelfDestroyingBehavior>(null, true);
        behavior.Entity.AddListener(listener);
        // The behavior is found as the entity's SimulationBehavior, and the entity's transform
        // reaches the same World manager as the simulation.
        Assert.Same(behavior, behavior.Entity.FindComponent<SimulationBehavior>());
        Assert.Same(simulation.GetManager<World>(), behavior.Entity.worldTransform.Simulation.GetManager<World>());

        // The first update runs the behavior, which destroys its entity. The second update no
        // longer runs it, so updates stays 1.
        simulation.Update();
        simulation.Update();
        Assert.Equal(1, behavior.updates);
        Assert.Equal(fint.One / 10, simulation.fixedTime);
        // The listener hears the destroy twice, once as the simulation's listener and once as the
        // entity's own. It hears the add only once, because AddListener came after the entity was
        // added.
        Assert.Equal(new List<string> { "initialized", "added 1", "destroyed 1", "destroyed 1" }, listener.calls);
    }

    [Fact]
    public void SolidTransformsSharingACellCollide()
    {
        Simulation simulation = Create(null, 1);
        simulation.Init();
        Bumper[] bumpers = new Bumper[3];
        for (int i = 0; i < 3; i++)
        {
            bumpers[i] = simulation.AddEntityImmediately<Bumper>(null, true);
            WorldTransform transform = bumpers[i].Entity.worldTransform;
            // Integer division puts i = 0 and 1 at (1, 1) and i = 2 at (1, 2), so only the first
            // two share a cell.
            transform.position = new FVector2(1, 1 + i / 2);
            transform.solid = true;
            // Only the first transform is dynamic. The hits below show the static second one is
            // told of the collision too, while the lone third gets none.
            transform.isDynamic = i == 0;
        }

        simulation.Update();
        Assert.Equal(new List<WorldTransform> { bumpers[1].Entity.worldTransform }, bumpers[0].hits);
        Assert.Equal(new List<WorldTransform> { bumpers[0].Entity.worldTransform }, bumpers[1].hits);
        Assert.Empty(bumpers[2].hits);
        // The cell at (1, 1) lists the first transform among its childs.
        Assert.Contains(bumpers[0].Entity.worldTransform, simulation.WorldGetCell(new FVector2(1, 1)).childs);
    }
}
