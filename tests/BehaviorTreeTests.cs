/*
 * Exercises the behaviour-tree selectors and the cooldown decorator with a Leaf action that
 * returns a settable state and counts its updates and exits. Build pushes a parent node, adds the
 * leaves as its children and pops it, and the returned root is updated directly. The cooldown test
 * also needs a running simulation and an avatar on the blackboard, because the decorator only lets
 * its child run again after enough simulation updates.
 */
using DeterministicSimulation;
using Xunit;

public class BehaviorTreeTests
{
    /// <summary>
    /// OnValidate always passes, so the leaf is always run. Its result can be changed between
    /// updates to steer the parent.
    /// </summary>
    class Leaf : ActionTreeNode
    {
        public BehaviorState result;
        public int updates;
        public int exits;

        public Leaf(BehaviorState result)
        {
            this.result = result;
        }

        protected override bool OnValidate()
        {
            return true;
        }

        protected override BehaviorState OnUpdate()
        {
            updates++;
            return result;
        }

        protected override void OnExitBehavior()
        {
            exits++;
        }
    }

    static BehaviorTreeNode Build(BehaviorTreeNode parent, params Leaf[] leaves)
    {
        BehaviorTreeBuilder builder = new BehaviorTreeBuilder();
        builder.StartBuild(new BehaviorTreeBlackboard());
        builder.PushNode(parent);
        foreach (Leaf leaf in leaves)
        {
            builder.AddAction(leaf);
        }
        builder.PopNode();
        return builder.Root;
    }

    [Fact]
    public void SelectorsReturnTheStatesTheirNamesPromise()
    {
        Leaf fail = new Leaf(BehaviorState.Fail);
        Leaf ok = new Leaf(BehaviorState.Ok);
        Leaf last = new Leaf(BehaviorState.Ok);

        // SelectorUntilOk stops at the first Ok child, so last is never updated here.
        Assert.Equal(BehaviorState.Ok, Build(new SelectorUntilOkTreeNode(), fail, ok, last).Update());
        Assert.Equal(0, last.updates);

        // SelectorUntilFail stops at the first Fail child, and with no failing child it returns
        // Ok, running last once.
        Assert.Equal(BehaviorState.Fail, Build(new SelectorUntilFailTreeNode(), ok, fail, last).Update());
        Assert.Equal(0, last.updates);
        Assert.Equal(BehaviorState.Ok, Build(new SelectorUntilFailTreeNode(), ok, last).Update());

        // SelectorAll updates every child and returns Ok although one fails. Its run plus the one
        // just before bring last to two updates.
        Assert.Equal(BehaviorState.Ok, Build(new SelectorAllTreeNode(), fail, ok, last).Update());
        Assert.Equal(2, last.updates);

        // An empty SelectorUntilOk returns Fail. Resetting an empty SelectorAll must not throw.
        Assert.Equal(BehaviorState.Fail, Build(new SelectorUntilOkTreeNode()).Update());
        Build(new SelectorAllTreeNode()).ResetLastRunStateFlag();
    }

    [Fact]
    public void RunningChildIsResumedOrExitedWhenAnEarlierChildTakesOver()
    {
        Leaf first = new Leaf(BehaviorState.Fail);
        Leaf running = new Leaf(BehaviorState.Running);
        BehaviorTreeNode fallback = Build(new SelectorUntilOkTreeNode(), first, running);

        // The first child fails, so the second runs and reports Running.
        Assert.Equal(BehaviorState.Running, fallback.Update());
        first.result = BehaviorState.Ok;
        // Once the first child returns Ok, the selector stops there and the leaf that was running
        // has its exit called exactly once.
        Assert.Equal(BehaviorState.Ok, fallback.Update());
        Assert.Equal(1, running.exits);

        SelectorUntilFailTreeNode resuming = new SelectorUntilFailTreeNode();
        // With resuming on, the second update starts at the leaf still running, so the finished
        // first leaf is not run again.
        resuming.resumeFromLastRunningNode = true;
        Leaf done = new Leaf(BehaviorState.Ok);
        Leaf waiting = new Leaf(BehaviorState.Running);
        BehaviorTreeNode sequence = Build(resuming, done, waiting);
        sequence.Update();
        sequence.Update();
        Assert.Equal(1, done.updates);
        Assert.Equal(2, waiting.updates);
    }

    [Fact]
    public void CooldownHoldsItsChildForItsTime()
    {
        SimulationTemplate template = new SimulationTemplate();
        template.AddComponentManager<DeterministicRandom>(new DeterministicRandomParameters());
        Simulation simulation = new Simulation();
        simulation.Init(template, null);
        simulation.Init();

        BehaviorTreeBlackboard blackboard = new BehaviorTreeBlackboard();
        blackboard.avatar = simulation.AddEntityImmediately<Avatar>(null, false);
        blackboard.random = simulation.GetManager<DeterministicRandom>();
        BehaviorTreeBuilder builder = new BehaviorTreeBuilder();
        builder.StartBuild(blackboard);
        builder.PushNode(new DecoratorCooldown(1, 1));
        Leaf leaf = new Leaf(BehaviorState.Ok);
        builder.AddAction(leaf);
        BehaviorTreeNode cooldown = builder.Root;

        // The first update passes to the leaf. For the next 19 simulation updates the decorator
        // returns Fail without running it, and on the 20th it runs it again, so the leaf runs
        // twice in 21 calls.
        Assert.Equal(BehaviorState.Ok, cooldown.Update());
        for (int i = 0; i < 19; i++)
        {
            simulation.Update();
            Assert.Equal(BehaviorState.Fail, cooldown.Update());
        }
        simulation.Update();
        Assert.Equal(BehaviorState.Ok, cooldown.Update());
        Assert.Equal(2, leaf.updates);
    }
}
