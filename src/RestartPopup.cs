using UnityEngine;

/// <summary>
/// Empty component, kept so that scenes and prefabs which refer to it still load.
/// </summary>
public class RestartPopup : MonoBehaviour
{
}
