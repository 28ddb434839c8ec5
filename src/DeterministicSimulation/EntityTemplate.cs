/*
 * Declares an empty entity template class that has no members or behaviour.
 */
namespace DeterministicSimulation
{
    public class EntityTemplate
    {
    }
}
