/*
 * Shows the game manager's current state as a label near the screen's top-left corner.
 */
using UnityEngine;

public class BlackLordTest : MonoBehaviour {
    void OnGUI() {
        GUI.Label(new Rect(10, 10, 300, 20), "Game state: " + GameManager.Instance.State);
    }
}
