/*
 * Pointer, drag and selection callbacks for an interactive GUI3D object, plus texture calls and
 * queries for events enabled, draggable, rolled over, and enabled.
 */
using UnityEngine;

    public interface IGUI3DInteractiveObject
    {
        bool CheckEventsEnabled();
        bool IsDraggeable();

        void OnMouseIn();
        void OnMouseOut();
        void OnDown();
        void OnClick();
        void OnCancelDrag();
        void OnRelease();
        void OnReleaseOutside();
        void OnSelected();
        void OnUnselected();
        void CleanTextures();
        void ShowTextures();
        bool IsRolledOver();
        bool IsEnabled();
    }
