/*
 * A price as a gold amount and a gem amount, held in a value type.
 */
using System.Xml.XPath;
using UnityEngine;

public struct PriceData
{
	public int Gold;
	public int Gems;
	
	public PriceData(int gold, int gems)
	{
		Gold = gold;
		Gems = gems;
	}
}
