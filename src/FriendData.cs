/// <summary>
/// A data holder that records only a friend's player id string.
/// </summary>
public class FriendData
{
	public string PlayerId;
}
