/*
 * Vertical alignment of GUI3D text: top, center or bottom.
 */
using UnityEngine;

    public enum GUI3DTextAlign
    {
        JustifyTop,
        JustifyCenter,
        JustifyBottom
    }
