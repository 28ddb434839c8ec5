using DeterministicSimulation;

public class Block : WorldObject
{
    public Block()
    { }

    protected override void OnInit(object parameters)
    {
    }

    void DisconnectCells()
    {
    }
}
