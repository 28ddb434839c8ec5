/*
 * A player offered for a guild invitation: id, name, honor and heroes.
 */
using System.Xml.XPath;
using UnityEngine;

public class GuildInviteMemberData 
{
	public string PlayerId;
	public string Name;
	public int HonorPoints;
	public HeroData[] Heroes;
}
