/*
 * Button that toggles full screen: a release flips the current Screen.fullScreen value and applies
 * it through FBScreen.FullScreen, which the static SetFullscreen also offers to other code.
 */
using UnityEngine;

public class FullScreenButton : MonoBehaviour
{
    private GUI3DButton button;

    public void Awake()
    {
        button = GetComponent<GUI3DButton>();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnButtonClick);
    }

    private void OnButtonClick(GUI3DOnReleaseEvent evt)
    {
        SetFullscreen(!Screen.fullScreen);
    }

    public static void SetFullscreen(bool fullscreen)
    {
        FBScreen.FullScreen = fullscreen;
    }
}
