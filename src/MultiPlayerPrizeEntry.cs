/// <summary>
/// Multiplayer prize record: HonorPoints plus a ServerPrize that only this class or a subclass can
/// set.
/// </summary>
public class MultiPlayerPrizeEntry : MasterListEntry
{
	public int HonorPoints;
	public ServerPrizeData ServerPrize
	{
		get;
		protected set;
	}
}
