using System.Collections.Generic;
using DeterministicSimulation;

public class CoverPointsManager : SimulationComponentManager
{
    public List<CoverPoint> coverPoints = new List<CoverPoint>();

    /// <summary>
    /// Takes the cover points the world's cells hold once the battle is set up.
    /// </summary>
    protected override void OnInitDependencies()
    {
        World world = simulation.GetManager<World>();
        for (int y = 0; y < world.CellCountY; y++)
        {
            for (int x = 0; x < world.CellCountX; x++)
            {
                coverPoints.AddRange(world.GetCell(x, y).coverPoints);
            }
        }
    }
}
