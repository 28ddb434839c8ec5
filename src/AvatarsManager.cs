using DeterministicSimulation;

public class AvatarsManager : SimulationComponentManagerTemplate<Avatar>
{
}
