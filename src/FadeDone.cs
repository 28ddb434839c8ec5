/// <summary>
/// A callback with no arguments and no result, for the end of a fade.
/// </summary>
public delegate void FadeDone();
