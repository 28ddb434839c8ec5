using UnityEngine;

/// <summary>
/// A loading-screen coin that falls, rests, then fades before going back to its chest.
/// </summary>
public class LoaderCoin: MonoBehaviour
{
	private State currentState;

	private Transform trans;
	private Rigidbody coinRigidbody;
	private WebPreloaderChest chest;

	private CounterTimer timer;

	private void Awake()
	{
	}

    public void Update()
    {
    }

    private void UpdateFade()
    {
    }

	/// <summary>
	/// Lets the player poke the coin with the mouse.
	/// </summary>
	private void CheckMouse()
	{
	}
    
    public void StartFade()
    {
    }

    /// <summary>
    /// Hitting something ends the falling state.
    /// </summary>
    public void OnCollisionEnter(Collision c)
    {
    }

    /// <summary>
    /// Launches the coin at a position and remembers the chest it goes back to.
    /// </summary>
    public void Emit(Vector3 position, WebPreloaderChest chest)
    {
    }

	/// <summary>
	/// Coins go from falling to idle to fading, in that order.
	/// </summary>
	private enum State
	{
		FALLING,
		IDLE,
		FADING
	}
}
