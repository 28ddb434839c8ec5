using UnityEngine;
using DeterministicSimulation;

public class ActionSelectWeapon : ActionTreeNode
{
    public ActionSelectWeapon()
    {

    }
}
