using UnityEngine;
using DeterministicSimulation;

public class ActionWaitKnockdown : ActionTreeNode
{    
    private static fint RECOVER_TIME = 1.0f;
}
