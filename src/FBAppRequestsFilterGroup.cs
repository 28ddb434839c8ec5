/*
 * Dictionary of string keys to values, whose constructor takes a name and a list of user ids.
 */
using System.Collections.Generic;

public sealed class FBAppRequestsFilterGroup : Dictionary<string, object>
{
	public FBAppRequestsFilterGroup(string name, List<string> user_ids)
	{
	}
}
