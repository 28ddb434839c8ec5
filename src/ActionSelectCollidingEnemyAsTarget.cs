using UnityEngine;
using DeterministicSimulation;

public class ActionSelectCollidingEnemyAsTarget : ActionTreeNode
{
    public ActionSelectCollidingEnemyAsTarget()
    {                
    }
    
}
