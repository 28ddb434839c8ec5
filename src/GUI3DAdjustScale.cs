/*
 * Ways a GUI3D element rescales to the screen: none, stretching one or both axes, or fitting to
 * the aspect.
 */
using UnityEngine;

    public enum GUI3DAdjustScale
    {
        None,
        Stretch,
        StretchHorizontal ,
        StretchVertical ,
        StretchMaxToFitAspect,
        StretchMinToFitAspect,
        StretchAverageToFitAspect,
    }
