/*
 * A user action in battle: the team and avatar, the time, the skill id, and the activation
 * options.
 */
using DeterministicSimulation;

public struct BattleUserEventData
{
    public BattleUserEventType type;
    public AvatarTeam team;
    public int avatarId;
    public fint time;
    public string skillId;
    public bool forceActivation;
    public int activationTime;
}
