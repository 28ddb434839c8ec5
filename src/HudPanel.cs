/// <summary>
/// HUD panel that starts its transition with true when a battle simulation is created and with
/// false when it is destroyed.
/// </summary>
public class HudPanel : SimulationGUIObject
{
    private GUI3DTransition transition;

    public override void Awake()
    {
        base.Awake();
        transition = GetComponent<GUI3DTransition>();
    }

    protected override void OnSimulationCreated()
    {
        transition.StartTransition(true);
    }

    protected override void OnSimulationDestroyed()
    {
        transition.StartTransition(false);
    }
}
