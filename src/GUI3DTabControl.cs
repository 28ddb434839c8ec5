/*
 * Declares a GUI3DObject subclass that adds no members of its own.
 */
using UnityEngine;

public class GUI3DTabControl : GUI3DObject
{
}
