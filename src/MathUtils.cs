/*
 * Declares an empty class with no fields, methods or state.
 */
using DeterministicSimulation;

public class MathUtils
{
}
