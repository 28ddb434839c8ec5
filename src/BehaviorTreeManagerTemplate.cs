using DeterministicSimulation;

public class BehaviorTreeManagerTemplate : SimulationComponentManager
{
}
