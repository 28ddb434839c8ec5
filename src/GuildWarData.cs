using System.Collections.Generic;
using System.Xml.XPath;
using UnityEngine;

public class GuildWarData
{
	public string Id;
	public string Guild1Id;
	public string Guild2Id;
	public int CreationTime;
	public GuildWarState State;
	public int StateEndTime;
	public List<GuildWarMemberData> Guild1Members;
	public List<GuildWarMemberData> Guild2Members;
	public GuildWarResultData Result;
	public int LastUpdateTime;

	/// <summary>
	/// Takes a GuildWarUpdateData. Members of each guild are kept in separate lists.
	/// </summary>
	public void UpdateFromData(GuildWarUpdateData updateData)
	{}
}
