/// <summary>
/// Whether a battle camera switch happens immediately or by interpolation.
/// </summary>
public enum BattleCameraSwitchMode
{
    Immediate,
    Interpolate
}
