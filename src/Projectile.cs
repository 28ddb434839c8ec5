using DeterministicSimulation;

public class Projectile : SimulationBehavior
{
}
