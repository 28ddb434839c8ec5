using UnityEngine;
using BmFont;

/// <summary>
/// Static helpers only. Both parameters are ref, so the callee may reassign the caller's variable
/// itself.
/// </summary>
public class GUI3DAutoAdjustUtil {

    /// <summary>
    /// Automatically adjust camera's ortho values
    /// </summary>
    public static void AutoAdjustCamera(ref Camera camera, GUI3DAdjustScale type){
    }

    /// <summary>
    /// Automatically adjust transform (position) value of GUI3DPanel
    /// </summary>
    public static void AutoAdjustPanel(ref GUI3DPanel panel)
    {
	}

}
