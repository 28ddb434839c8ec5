/*
 * Serializable base entry whose only field is the string Id.
 */
using System;

[Serializable]
public class MasterListEntry
{
	public string Id;
}
