using UnityEngine;
using DeterministicSimulation;

public class ActionAim : ActionTreeNode
{
    public ActionAim()
    {

    }
}
