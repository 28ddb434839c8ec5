/*
 * One attack's outcome: its source and target, any barricade in the path and its hit position,
 * whether the target was hit, and the squared distance.
 */
using DeterministicSimulation;

public struct AttackInfo
{
    public WorldObject source;
    public TargetInfo target;
    public Barricade barricadeInPath;
    public FVector2 barricadeHitPosition;
    public bool hitTarget;
    public fint sqrDistance;
}
