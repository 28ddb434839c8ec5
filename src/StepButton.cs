using UnityEngine;

public class StepButton : MonoBehaviour
{
    private GUI3DButton button;

    public void Awake()
    {
    }

    private void OnClick(GUI3DOnReleaseEvent evt)
    {
    }
}
