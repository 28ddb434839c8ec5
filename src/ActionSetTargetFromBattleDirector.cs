using UnityEngine;
using DeterministicSimulation;

public class ActionSetTargetFromBattleDirector : ActionTreeNode
{
    public ActionSetTargetFromBattleDirector()
    {

    }
    
}
