/*
 * Player kinds; only Normal and Developer have Description attributes, and their text is upper
 * case.
 */
using System.ComponentModel;
public enum PlayerType
{
	[Description("NORMAL")] Normal,
	[Description("DEVELOPER")] Developer,
	Guest,
	Player,
}
