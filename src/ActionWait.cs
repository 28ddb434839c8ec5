using UnityEngine;
using DeterministicSimulation;

public class ActionWait : ActionTreeNode
{
    public ActionWait()
    {
    }       
}
