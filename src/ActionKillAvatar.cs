using UnityEngine;
using DeterministicSimulation;

public class ActionKillAvatar : ActionTreeNode
{
    public ActionKillAvatar()
    {
    }
    
    protected override void OnEnterBehavior()
    {                        
    }
}
