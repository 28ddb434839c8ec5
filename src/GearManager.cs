/*
 * Simulation component manager holding a public, initially empty list of MemberInstance objects.
 */
using System.Collections.Generic;
using DeterministicSimulation;

public class GearManager : SimulationComponentManager
{
    public List<MemberInstance> EntityCollection = new List<MemberInstance>();
}
