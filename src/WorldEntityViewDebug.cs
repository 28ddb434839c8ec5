/*
 * Base debug component for an entity's view. Init stores the transform and the view and adds a
 * sphere collider so the entity can be clicked. On a left click, a ray is cast from the main
 * camera, and a hit on this collider toggles selection. While the entity is selected, a label
 * shows its position and facing, and subclasses draw more in OnPostDebugGUI.
 */
using UnityEngine;
using DeterministicSimulation;

public class WorldEntityViewDebug : MonoBehaviour {
    protected WorldTransform worldTransform;
    protected WorldEntityView componentView;
    /// <summary>
    /// Set on selection and destroyed on deselection; subclasses compare it with null to learn
    /// whether the entity is selected.
    /// </summary>
    protected DebugEntityCamera debugCamera;

    SphereCollider sphereCollider;
    bool selected;

    static Texture2D debugLabelBackgroundTexture = null;

    public void Init(WorldTransform worldTransform, WorldEntityView view) {
        this.worldTransform = worldTransform;
        componentView = view;
        BuildDebugCollider();
    }

    void BuildDebugCollider() {
        sphereCollider = gameObject.AddComponent<SphereCollider>();
    }

    /// <summary>
    /// A click on the entity selects it and puts the debug camera on it; another click frees the camera.
    /// </summary>
    void CheckSelection(Vector3 screenPosition) {
        RaycastHit hit;
        // The ray stops at the nearest collider, so another collider in front keeps this entity
        // from being clicked.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(screenPosition), out hit) && hit.collider == sphereCollider) {
            selected = !selected;
            if (selected) {
                debugCamera = Camera.main.gameObject.AddComponent<DebugEntityCamera>();
                debugCamera.entityView = componentView;
                // With this distance, DebugEntityCamera's default placement puts the camera 5
                // units behind the entity and 2.5 above it.
                debugCamera.distance = 5;
            } else {
                Destroy(debugCamera);
            }
        }
    }

    protected virtual void OnPostDebugGUI() {
    }

    public void OnGUI() {
        if (Input.GetMouseButtonDown(0)) {
            CheckSelection(Input.mousePosition);
        }
        if (selected) {
            GUI.Label(new Rect(10, 10, 400, 20), componentView.name + " at " + worldTransform.position + " facing " + worldTransform.forward);
            OnPostDebugGUI();
        }
    }
}
