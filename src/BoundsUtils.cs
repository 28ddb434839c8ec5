/*
 * Declares an empty class with no fields, methods or state.
 */
using UnityEngine;
using DeterministicSimulation;

public class BoundsUtils
{
}
