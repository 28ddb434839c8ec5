/*
 * A boost placed in a slot, with its item id and expiration time; the three-argument constructor
 * sets all three at once.
 */
using System.Xml.XPath;
using UnityEngine;

public class ActiveBoostData 
{
	public string BoostId;						// Item id.
	public int ExpirationTime;					// Expiration time.
	public int Slot;

	public ActiveBoostData()
	{
	}

	public ActiveBoostData(string boostId, int expirationTime, int slot)
	{
		BoostId = boostId;
		ExpirationTime = expirationTime;
		Slot = slot;
	}
}
