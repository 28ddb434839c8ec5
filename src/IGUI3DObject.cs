/*
 * A GUI3D object's owning panel, its visibility, and its texture clean and show calls.
 */
using UnityEngine;

    public interface IGUI3DObject
    {
        GUI3DPanel GetPanel();
        void SetPanel(GUI3DPanel panel);
        void CleanTextures();
        void ShowTextures();
        bool IsVisible();
        void SetVisible(bool visible);
    }
