using UnityEngine;
/// <summary>
/// Tracks whether the user is idle. Call NotIdle on any user input.
/// </summary>
public class UserIdleDetector : MonoBehaviorSingleton<UserIdleDetector>
{
	private bool aboutToBeIdle;

	protected override void Initialize()
	{
		GameServer.Instance.OnIdleChanged += idle => aboutToBeIdle = idle;
	}

	/// <summary>
	/// Input while the session is about to be idle tells the server the player is still there.
	/// </summary>
	public void NotIdle()
	{
		if (aboutToBeIdle)
		{
			aboutToBeIdle = false;
			GameServer.Instance.PlayerNotIdle(ok => { });
		}
	}

	public void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.inputString != "")
		{
			NotIdle();
		}
	}
}
