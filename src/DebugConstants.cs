/// <summary>
/// Compile-time switches for simulation and game server debugging, both set off.
/// </summary>
public class DebugConstants {
    public const bool DEBUG_SIMULATION = false;
    public const bool DEBUG_GAME_SERVER = false;
}
