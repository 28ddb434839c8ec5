/*
 * Button that toggles the camera director between FollowHero and TacticView; any mode other than
 * FollowHero switches to FollowHero.
 */
using UnityEngine;

public class SwitchCameraButton : MonoBehaviour
{
    private GUI3DButton button;

    public void Awake()
    {
        button = GetComponent<GUI3DButton>();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
    }

    private void OnClick(GUI3DOnReleaseEvent evt)
    {
        CameraDirector director = CameraDirector.Instance;
        director.mode = (director.mode == CameraDirectorMode.FollowHero) ? CameraDirectorMode.TacticView : CameraDirectorMode.FollowHero;
    }
}
