/*
 * Answers to a notification request; each of the three members has a Description attribute equal
 * to its name.
 */
using System.ComponentModel;
using UnityEngine;
public enum PlayerNotificationRequestType 
{
	[Description("NONE")] 		NONE,
	[Description("ACCEPT")] 	ACCEPT,
	[Description("REJECT")] 	REJECT,
}
