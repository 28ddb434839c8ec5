/*
 * Player notification kinds; every member has a Description attribute equal to its name, and NONE
 * is 0 and the default.
 */
using System.ComponentModel;
using UnityEngine;
public enum PlayerNotificationType 
{
	[Description("NONE")] 				NONE,
	[Description("GIFT")] 				GIFT,
	[Description("ANNOUNCEMENT")] 		ANNOUNCEMENT,
	[Description("GUILD_INVITATION")] 	GUILD_INVITATION,
	[Description("FEATURE")] 			FEATURE,
}
