/*
 * Horizontal justification of GUI3D text: none, left, right, center, or expand.
 */
using UnityEngine;

    public enum GUI3DTextJustify
    {
        JustifyNone,
        JustifyLeft,
        JustifyRight,
        JustifyCenter,
        JustifyExpand
    }
