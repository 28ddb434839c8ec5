using UnityEngine;
using DeterministicSimulation;

public class ActionUsePotentialTarget : ActionTreeNode
{
    public ActionUsePotentialTarget()
    {
    }

}
