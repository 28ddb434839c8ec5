/*
 * True while simulation time is between minTime and maxTime, both ends included.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionBattleTime : ConditionTreeNode
{
    fint minTime;
    fint maxTime;

    public ConditionBattleTime(fint minTime, fint maxTime)
    {
        this.minTime = minTime;
        this.maxTime = maxTime;
    }

    protected override bool Evaluate()
    {
        fint time = blackboard.Time;
        return time >= minTime && time <= maxTime;
    }
}
