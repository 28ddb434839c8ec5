using UnityEngine;

public class CameraModeDisplayer : MonoBehaviour
{
    private GUI3DText text;
    private CameraDirectorMode lastMode;

    public void Awake()
    {
    }

    public void Update()
    {
    }
}
