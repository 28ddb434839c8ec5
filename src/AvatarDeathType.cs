/// <summary>
/// Ways an avatar's death is played: normal, easy or toss.
/// </summary>
public enum AvatarDeathType
{
    Normal,
    Easy,
    Toss
}
