/*
 * A simulation component that carries only a WorldMetadataType value.
 */
namespace DeterministicSimulation
{
    public class WorldMetadata : SimulationComponent
    {
        public WorldMetadataType type;

        public WorldMetadata()
        {
        }
    }
}
