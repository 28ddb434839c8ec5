/*
 * End of a guild war: the winner's id, each guild's score and won currency, and the war itself.
 */
using System.Xml.XPath;
using UnityEngine;

public class GuildWarResultData 
{
	public string GuildIdWinner;
	public int Guild1WonCurrency;
	public int Guild1Score;
	public int Guild2WonCurrency;
	public int Guild2Score;
	public GuildWarData WarData;
}
