using DeterministicSimulation;

public class CoverPointsManager : SimulationComponentManager
{
}
