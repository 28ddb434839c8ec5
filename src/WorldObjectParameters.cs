/*
 * Start values a WorldObject copies at init: health, maximum, damageable, and parent.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldObjectParameters
{
    public fint health;
    public fint maxHealth;
    public bool damageable;

    public WorldObject parentWorldObject;
}
