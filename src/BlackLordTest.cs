using UnityEngine;

/// <summary>
/// Test behaviour that only hooks OnGUI.
/// </summary>
public class BlackLordTest : MonoBehaviour {
    void OnGUI() {
    }
}
