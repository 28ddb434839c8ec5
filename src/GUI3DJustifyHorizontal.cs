/*
 * Horizontal justification of a GUI3D element: none, left, right or center.
 */
using UnityEngine;

public enum GUI3DJustifyHorizontal
{
    JustifyNone,
    JustifyLeft,
    JustifyRight,
    JustifyCenter
}
