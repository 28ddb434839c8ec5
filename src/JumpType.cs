/// <summary>
/// Jump kinds: close or far.
/// </summary>
public enum JumpType
{
    Close,
    Far
}
