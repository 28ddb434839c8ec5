/*
 * Builds one behavior tree per avatar and runs it. The constructor fills a blackboard with the
 * avatar and the simulation's DeterministicRandom. It then assembles the tree in a fixed priority
 * order: death and disabling states first, then resurrection, victory, skill use, a battle
 * director's orders, combat, and finally waiting. Update resets the tree's last-run flags before
 * each run.
 */
using DeterministicSimulation;

public class AvatarBehaviorTree
{
	public BehaviorTreeNode behaviorTree;
	public BehaviorTreeBlackboard blackboard;

	public AvatarBehaviorTree(Avatar avatar, bool automaticSkillActivation)
	{
		blackboard = new BehaviorTreeBlackboard();
		blackboard.avatar = avatar;
		blackboard.random = avatar.Simulation.GetManager<DeterministicRandom>();

		// The first child that does not fail wins each tick: death, spawning and the disablers
		// come before any choice of the avatar's own.
		BehaviorTreeBuilder builder = new BehaviorTreeBuilder();
		// Each PushNode opens a child that takes the following nodes until its PopNode, so pushes
		// and pops must pair up for Root to come out right.
		builder.StartBuild(blackboard);
		builder.PushNode(new SelectorUntilOkTreeNode(), "Root");
		builder.AddAction(new ActionDead());
		builder.AddAction(new ActionSpawning());
		builder.AddAction(new ActionTossed());
		builder.AddAction(new ActionWaitKnockdown());
		builder.AddAction(new ActionWaitStunned());
		builder.AddAction(new ActionWaitFrozen());
		builder.AddAction(new ActionJump());
		builder.AddAction(new ActionWalkScared());
		builder.AddAction(new ActionWaitScared());
		builder.AddAction(new ActionWalkConfused());

		builder.PushNode(new SelectorUntilFailTreeNode(), "Resurrection");
		builder.AddCondition(new ConditionIsResurrection());
		builder.AddAction(new ActionJumpIntoBattle());
		builder.PopNode();

		builder.PushNode(new SelectorUntilFailTreeNode(), "Victory");
		builder.AddCondition(new ConditionBattleFinished());
		builder.PushNode(new SelectorAllTreeNode());
		builder.AddAction(new ActionWalkToEndPosition());
		builder.AddAction(new ActionEndPosition());
		builder.AddAction(new ActionSalute());
		builder.PopNode();
		builder.PopNode();

		// Random skill use is included only when requested, and it sits ahead of the Skill group.
		if (automaticSkillActivation) {
			builder.AddAction(new ActionActivateSkillRandom());
		}
		builder.PushNode(new SelectorUntilFailTreeNode(), "Skill");
		builder.AddCondition(new ConditionUseActiveSkill());
		builder.AddAction(new ActionUseActiveSkill());
		builder.PopNode();

		// A paired melee avatar attacks only when its director says so, and circles meanwhile.
		builder.PushNode(new SelectorUntilFailTreeNode(), "BattleDirector");
		builder.AddCondition(new ConditionFollowingBattleDirector());
		builder.AddAction(new ActionSetTargetFromBattleDirector());
		builder.PushNode(new SelectorUntilOkTreeNode());
		// Both order branches are built with Resuming.
		builder.PushNode(Resuming(new SelectorUntilFailTreeNode()));
		builder.AddCondition(new ConditionBattleDirectorActionType(BattleDirectorActionType.UseBasicAttack));
		builder.AddAction(new ActionAttackTarget(1));
		builder.PopNode();
		builder.PushNode(Resuming(new SelectorUntilFailTreeNode()));
		builder.AddCondition(new ConditionBattleDirectorActionType(BattleDirectorActionType.CounterAttack));
		builder.AddAction(new ActionBlock());
		builder.AddAction(new ActionAttackTarget(1));
		builder.PopNode();
		builder.AddAction(new ActionSidewalkRandom());
		builder.AddAction(new ActionWait());
		builder.PopNode();
		builder.PopNode();

		// The target is chosen in this order: a colliding enemy, then the best attacker if it
		// beats the current target, then the current target if one is selected, otherwise a new
		// one. Weapon and mode are then chosen, and the avatar attacks in place or walks closer.
		builder.PushNode(new SelectorUntilFailTreeNode(), "Combat");
		builder.PushNode(new SelectorUntilOkTreeNode(), "Target");
		builder.PushNode(new SelectorUntilFailTreeNode());
		builder.AddCondition(new ConditionCollisionWithEnemy());
		builder.AddAction(new ActionSelectCollidingEnemyAsTarget());
		builder.PopNode();
		builder.PushNode(new SelectorUntilFailTreeNode());
		builder.AddCondition(new ConditionUnderAttack());
		builder.AddAction(new ActionSelectBestAttackerAsPotentialTarget());
		builder.AddCondition(new ConditionPotentialTargetBetterThanTarget());
		builder.AddAction(new ActionUsePotentialTarget());
		builder.PopNode();
		builder.AddCondition(new ConditionTargetSelected());
		builder.AddAction(new ActionSelectNewTarget(false));
		builder.PopNode();
		builder.AddAction(new ActionSelectWeapon());
		builder.AddAction(new ActionSelectWeaponMode());
		builder.PushNode(new SelectorUntilOkTreeNode(), "Attack");
		builder.PushNode(new SelectorUntilFailTreeNode());
		builder.AddCondition(new ConditionCanAttackWithoutMoving());
		builder.AddAction(new ActionAttackTarget());
		builder.PopNode();
		builder.AddAction(new ActionWalkToTargetUntilCanAttackTarget());
		builder.PopNode();
		builder.PopNode();

		// The last child of the root, reached when every earlier branch fails.
		builder.AddAction(new ActionWait());
		builder.PopNode();

		behaviorTree = builder.Root;
	}

	/// <summary>
	/// Sets resumeFromLastRunningNode on the selector and returns it, so the flag can be set
	/// inline.
	/// </summary>
	static SelectorTreeNode Resuming(SelectorTreeNode selector)
	{
		selector.resumeFromLastRunningNode = true;
		return selector;
	}
	
	public void Update()
	{
		behaviorTree.ResetLastRunStateFlag();
		behaviorTree.Update();
	}
}
