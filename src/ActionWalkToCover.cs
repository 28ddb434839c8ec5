using UnityEngine;
using DeterministicSimulation;

public class ActionWalkToCover : ActionWalk
{
    public ActionWalkToCover()
        :base()
    {
    }
    
    protected override void OnTargetReached()
    {        
    }

    protected override void OnTargetNotReached()
    {
    }
    
    protected override void OnExitBehavior()
    {        
    }
}
