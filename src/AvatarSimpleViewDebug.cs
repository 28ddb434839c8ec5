using UnityEngine;

/// <summary>
/// Avatar debug view with its own Update and path walker debug refresh.
/// </summary>
public class AvatarSimpleViewDebug : WorldEntityViewDebug {
    bool prevSelected;

    public void Update() {
    }

    void UpdatePathWalkerDebugData() {
    }
}
