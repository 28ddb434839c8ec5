/*
 * Pools a fixed number of preloader coins created at Awake. Whenever none are out, it replays its
 * animation and throws them all out together. Each coin calls ReturnCoin when it has faded, which
 * hides the coin and puts it back in the pool.
 */
using System.Collections.Generic;
using UnityEngine;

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
		anim = GetComponent<Animation>();
		coinPool = new Queue<LoaderCoin>();
		emittedCoins = new List<LoaderCoin>();
		for (int i = 0; i < coinAmount; i++)
		{
			coinPool.Enqueue(Instantiate(coinPrefab));
		}
	}

	/// <summary>
	/// The chest opens again once all its coins are back.
	/// </summary>
    public void Update()
    {
		// Runs only once every emitted coin is back; with a coinAmount of 0, it runs every frame.
		if (emittedCoins.Count == 0)
		{
			anim.Play();
			EmitCoins();
		}
    }

	public void ReturnCoin(LoaderCoin c)
    {
		c.gameObject.SetActive(false);
		emittedCoins.Remove(c);
		coinPool.Enqueue(c);
    }

	public void EmitCoins()
	{
		while (coinPool.Count > 0)
		{
			LoaderCoin c = coinPool.Dequeue();
			emittedCoins.Add(c);
			c.Emit(transform.position, this);
		}
	}
}
