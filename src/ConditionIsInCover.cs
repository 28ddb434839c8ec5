/*
 * True when the avatar stands exactly on the position of its reserved cover point.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionIsInCover : ConditionTreeNode
{
    public ConditionIsInCover()
    {
    }

    protected override bool Evaluate()
    {
        CoverPoint cover = blackboard.cover;
        return cover != null && blackboard.avatar.Position == cover.position;
    }
}
