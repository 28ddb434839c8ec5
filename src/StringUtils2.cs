/*
 * Declares an empty class with no fields, methods or state.
 */
using UnityEngine;

public class StringUtils2
{
}
