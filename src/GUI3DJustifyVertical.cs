/*
 * Vertical justification of a GUI3D element: none, center, top or bottom.
 */
using UnityEngine;

public enum GUI3DJustifyVertical
{
    JustifyNone,
    JustifyCenter,
    JustifyTop,
    JustifyBottom
}
