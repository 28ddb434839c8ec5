/*
 * Adds nothing to WorldObjectParameters; this type alone is what makes BattleSimulation create a
 * Block.
 */
using DeterministicSimulation;

public class BlockParameters : WorldObjectParameters
{
}
