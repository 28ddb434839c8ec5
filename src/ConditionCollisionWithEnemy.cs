using UnityEngine;
using DeterministicSimulation;

public class ConditionCollisionWithEnemy : ConditionTreeNode
{
    public ConditionCollisionWithEnemy()
    {
    }    
}
