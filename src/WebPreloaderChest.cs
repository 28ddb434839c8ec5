using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of loading-screen coins; coins go back to the queue instead of being destroyed.
/// </summary>
public class WebPreloaderChest: MonoBehaviour
{
	public int coinAmount;
	public LoaderCoin coinPrefab;

	private Animation anim;
    
    private Queue<LoaderCoin> coinPool;
	private List<LoaderCoin> emittedCoins;

    public WebPreloaderChest()
    {
    }

	private void Awake()
	{
	}

    public void Update()
    {
    }

	/// <summary>
	/// Puts a finished coin back into the pool for reuse.
	/// </summary>
	public void ReturnCoin(LoaderCoin c)
    {
    }

	public void EmitCoins()
	{
	}
}
