/// <summary>
/// Whether the dummy server sends the platform friend ids with the login answer.
/// </summary>
public static class DummyDatabaseFriendManager
{
	public static bool DUMMY_USE_SERVER_FRIENDS = false;
}
