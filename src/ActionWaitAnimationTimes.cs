using UnityEngine;
using DeterministicSimulation;

public class ActionWaitAnimationTimes : ActionTreeNode
{
    public ActionWaitAnimationTimes()
    {
    }
}
