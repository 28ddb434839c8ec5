using UnityEngine;
using DeterministicSimulation;

public class ConditionIsScared : ConditionTreeNode
{
    public ConditionIsScared()
    {
    }
}
