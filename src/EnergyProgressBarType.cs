/// <summary>
/// Which energy the progress bar shows: multiplayer or single player.
/// </summary>
public enum EnergyProgressBarType
{
    Multiplayer,
    SinglePlayer
}
