using UnityEngine;

public class FullScreenButton : MonoBehaviour
{
    private GUI3DButton button;

    public void Awake()
    {
    }

    private void OnButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    public static void SetFullscreen(bool fullscreen)
    {
    }
}
