using UnityEngine;
/// <summary>
/// Tracks whether the user is idle. Call NotIdle on any user input.
/// </summary>
public class UserIdleDetector : MonoBehaviorSingleton<UserIdleDetector>
{
	protected override void Initialize()
	{
	}

	public void NotIdle()
	{
	}
}
