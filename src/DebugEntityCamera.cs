/*
 * Each frame, places the camera this component is on relative to an entity view. With top set, it
 * sits the given distance straight above, looking down; otherwise it sits the distance behind and
 * half of it above, tilted 30 degrees.
 */
using UnityEngine;

public class DebugEntityCamera : MonoBehaviour {
    public WorldEntityView entityView;
    public float distance;
    public bool top;

    Transform trans;
    bool mouseDown;

    void Start() {
        trans = transform;
    }

    void Update() {
        if (entityView != null) {
            trans.position = entityView.viewTrans.position + (top ? new Vector3(0, distance, 0) : new Vector3(0, distance / 2, -distance));
            trans.localEulerAngles = new Vector3(top ? 90 : 30, 0, 0);
        }
    }
}
