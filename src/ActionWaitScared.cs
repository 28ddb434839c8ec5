using UnityEngine;
using DeterministicSimulation;

public class ActionWaitScared : ActionTreeNode
{
    public ActionWaitScared()
    {
    }
}
