/*
 * Declares InputUtils as a class with no members of its own.
 */
using UnityEngine;
public class InputUtils
{
}
