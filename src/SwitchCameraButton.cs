using UnityEngine;

public class SwitchCameraButton : MonoBehaviour
{
    private GUI3DButton button;

    public void Awake()
    {
    }

    private void OnClick(GUI3DOnReleaseEvent evt)
    {
    }
}
