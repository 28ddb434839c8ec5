using UnityEngine;
using DeterministicSimulation;

public class WorldEntityViewDebug : MonoBehaviour {
    protected WorldTransform worldTransform;
    protected WorldEntityView componentView;
    protected DebugEntityCamera debugCamera;

    SphereCollider sphereCollider;
    bool selected;

    /// <summary>
    /// Static and shared by every debug view; starts null.
    /// </summary>
    static Texture2D debugLabelBacgkgroundTexture = null;

    public void Init(WorldTransform worldTransform, WorldEntityView view) {
    }

    void BuildDebugCollider() {
    }

    void CheckSelection(Vector3 screenPosition) {
    }

    /// <summary>
    /// Subclasses override this to append their own debug GUI.
    /// </summary>
    protected virtual void OnPostDebugGUI() {
    }

    public void OnGUI() {
    }
}
