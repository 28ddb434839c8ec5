using System.Collections.Generic;
using UnityEngine;

public class AvatarViewDebug : WorldEntityViewDebug {
    bool prevSelected;
    Material mat;

    /// <summary>
    /// Static, so its value is shared by every avatar debug view.
    /// </summary>
    static int SAMPLES = 0;

    public void Start() {
    }

    public void Update() {
    }

    void UpdatePathWalkerDebugData() {
    }

    void DrawPath(Queue<Vector3> queue, Color color) {
    }

    protected override void OnPostDebugGUI() {
    }
}
