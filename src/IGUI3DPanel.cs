/*
 * Mouse release, release outside, and mouse out callbacks for a GUI3D panel.
 */
using UnityEngine;

    public interface IGUI3DPanel
    {
        void OnMouseRelease();
        void OnMouseReleaseOutside();
        void OnMouseOut();
    }
