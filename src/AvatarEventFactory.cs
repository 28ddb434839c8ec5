/*
 * An empty class with no members.
 */
using UnityEngine;
using DeterministicSimulation;

public class AvatarEventFactory{
}
