/*
 * Declares a GUI3DObject subclass that adds no members of its own.
 */
using UnityEngine;

public class GUI3DLayout : GUI3DObject
{
}
