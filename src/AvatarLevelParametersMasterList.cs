/// <summary>
/// Master list of AvatarLevelParametersEntry rows, loaded by DataCache.Load like the others.
/// </summary>
public class AvatarLevelParametersMasterList : MasterList<AvatarLevelParametersMasterList, AvatarLevelParametersEntry>
{
}
