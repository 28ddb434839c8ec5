using DeterministicSimulation;

/// <summary>
/// Ties a behaviour tree to its blackboard for one avatar.
/// </summary>
public class AvatarBehaviorTree
{
	public BehaviorTreeNode behaviorTree;
	public BehaviorTreeBlackboard blackboard;

	/// <summary>
	/// With automaticSkillActivation set, the tree can use skills without player input.
	/// </summary>
	public AvatarBehaviorTree(Avatar avatar, bool automaticSkillActivation) { }
	
	public void Update() { }
}
