using System.Collections.Generic;
using DeterministicSimulation;

public class CoverPointsManager : SimulationComponentManager
{
    public List<CoverPoint> coverPoints = new List<CoverPoint>();
}
