/*
 * Shows the camera director's current mode as text, rewriting the text only when the mode differs
 * from the one last shown.
 */
using UnityEngine;

public class CameraModeDisplayer : MonoBehaviour
{
    private GUI3DText text;
    private CameraDirectorMode lastMode;

    public void Awake()
    {
        text = GetComponent<GUI3DText>();
    }

    public void Update()
    {
        if (CameraDirector.Instance.mode != lastMode)
        {
            lastMode = CameraDirector.Instance.mode;
            text.Text = lastMode.ToString();
        }
    }
}
