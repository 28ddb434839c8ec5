/*
 * Declares a Unity MonoBehaviour component class that has no members.
 */
using UnityEngine;

public class FortressCamera : MonoBehaviour
{
}
