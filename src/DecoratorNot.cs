using UnityEngine;
using DeterministicSimulation;

public class DecoratorNot : DecoratorTreeNode
{
    public DecoratorNot()
    {

    }
}
