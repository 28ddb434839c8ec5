/*
 * Setup and teardown hooks for a GUI3D element.
 */
using UnityEngine;

public interface IGUI3DInit
{
    void GUI3DInit();
    void GUI3DDestroy();
}
