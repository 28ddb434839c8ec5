using UnityEngine;
using DeterministicSimulation;

public class ActionWaitFrozen : ActionTreeNode
{
    static fint RECOVER_TIME = 0.5f;
}
