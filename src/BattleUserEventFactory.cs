/*
 * Declares no members.
 */
using UnityEngine;
using DeterministicSimulation;

public class BattleUserEventFactory
{
}
