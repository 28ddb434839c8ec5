/*
 * Projectile sound kinds; each member has a Description attribute equal to its name.
 */
using System.ComponentModel;
public enum ProjectileSoundType
{
	[Description("NONE")]			NONE,
	[Description("HIT_NORMAL")]		HIT_NORMAL,
	[Description("HIT_CRITICAL")]	HIT_CRITICAL,
}
