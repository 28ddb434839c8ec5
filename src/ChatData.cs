/*
 * A chat channel and its entries; each entry records a sequence number, creation time, sender id,
 * message type and text.
 */
using System.Collections.Generic;

public class ChatData
{
	public string Id;
	public List<ChatEntryData> Entries;
}

public class ChatEntryData
{
	public int Sequence;
	public int CreationTime;
	public string PlayerId;
	public ChatEntryMessageType MessageType;
	public string MessageText;
}
