using UnityEngine;
using DeterministicSimulation;

public class ActionWaitStunned : ActionTreeNode
{
    static fint RECOVER_TIME = 0.5f;
}
