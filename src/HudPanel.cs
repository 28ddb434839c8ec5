public class HudPanel : SimulationGUIObject
{
    private GUI3DTransition transition;

    public override void Awake()
    {
    }

    protected override void OnSimulationCreated()
    {
    }

    protected override void OnSimulationDestroyed()
    {
    }
}
