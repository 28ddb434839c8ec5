/// <summary>
/// How the fortress camera moves: smooth, linear, or smooth forced.
/// </summary>
public enum FortressCameraTransitionType
{
    Smooth,
    Linear,
    SmoothForced
}
