using DeterministicSimulation;

public class Block : WorldObject
{
    public Block()
    { }

    protected override void OnInit(object parameters)
    {
        base.OnInit(parameters);
        DisconnectCells();
    }

    /// <summary>
    /// The cell under the block can no longer be walked into.
    /// </summary>
    void DisconnectCells()
    {
        WorldCell cell = simulation.WorldGetCell(entity.worldTransform.position);
        if (cell != null) {
            cell.cost = WorldCell.COST_INFINITY;
            cell.Disconnect();
        }
    }
}
