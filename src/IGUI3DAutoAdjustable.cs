/*
 * GUI3D elements that adjust to the screen resolution, either by default or with a given scale
 * mode.
 */
using UnityEngine;

    public interface IGUI3DAutoAdjustable
    {
        void AutoAdjustByResolution();
        void AutoAdjustByResolution(GUI3DAdjustScale adjustScale);
    }
