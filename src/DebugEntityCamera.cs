using UnityEngine;

/// <summary>
/// Follows one entity view; distance and top configure the view.
/// </summary>
public class DebugEntityCamera : MonoBehaviour {
    public WorldEntityView entityView;
    public float distance;
    public bool top;

    Transform trans;
    bool mouseDown;

    void Start() {
    }

    void Update() {
    }
}
