/// <summary>
/// Sound categories, valued from SND_FX (0) to SND_AVATAR (4).
/// </summary>
public enum SndType
{
SND_FX,
SND_MUSIC,
SND_FX_OFTEN,
SND_GUI,
SND_AVATAR
}
