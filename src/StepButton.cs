using UnityEngine;

public class StepButton : MonoBehaviour
{
    private GUI3DButton button;

    public void Awake()
    {
        button = GetComponent<GUI3DButton>();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
    }

    /// <summary>
    /// One tick of the paused battle.
    /// </summary>
    private void OnClick(GUI3DOnReleaseEvent evt)
    {
        SimulationView.Instance.BattleSimulation.Step();
    }
}
