using System;

using System.Collections.Generic;

using static BlackLordInfo;

/// <summary>
/// Each attribute is named by a three-letter lowercase code. Codes must stay distinct, since a
/// duplicate would make two attributes indistinguishable as keys. Public consts compile into
/// callers.
/// </summary>
public class AttributeDefinitions
{
    // Processes
    public const string	COVER_CHANCE			= "cov";
    public const string	DODGE_CHANCE			= "dod";

    //  Defense
    public const string	ARMOR					= "arm";
    public const string	MAGIC_ARMOR				= "amg";
    public const string	POISON_ARMOR			= "apo";
    /// <summary>
    /// Fire, ice and lightning armor use "fmo", "imo" and "lmo", not the "a" prefix of "amg" and
    /// "apo". Keep the codes exactly as written.
    /// </summary>
    public const string	FIRE_ARMOR				= "fmo";
    public const string	ICE_ARMOR				= "imo";
    public const string	LIGHTNING_ARMOR		= "lmo";

    // Attack
    public const string	MELEE_DAMAGE			= "dmg";
    public const string	RANGED_DAMAGE			= "rdm";
    public const string	CRITICAL_DAMAGE_CHANCE	= "cdm";
    public const string	ACCURACY				= "acc";
    public const string	SPEED					= "spd";
    public const string	SPRINT_SPEED			= "spr";
    public const string	LUCK					= "luc";
    public const string     FOV_SHOOT_WALK = "fsw";

    // Attack special
    public const string	JUMP_INTO_BATTLE		= "jib";
	
	//Other
	public const string	MELEE_BLOCK_CHANCE      = "blk";
	public const string	RANGED_BLOCK_CHANCE      = "rbl";
	public const string	FOCUS_CHANCE            = "foc";
	
	public const string     HEALTH                = "hlt";
	public const string     LIFESTEAL             = "lst";
	
	public const string     AVATAR_STAMINA_CONSUMPTION_MULTIPLIER = "scm";
	public const string     AVATAR_SPEED_MULTIPLIER = "asm";
	public const string     SPLASH_DAMAGE_RADIUS = "sdr";
	
	// Ranged weapons
	public const string     RANGED_MULTISHOT_RANDOMIZE_TARGETS = "rmt";
	public const string     RANGED_MULTISHOTS = "rms";
	public const string     COMBO_ATTACKS = "cmb";
	public const string     RANGED_DEFLECT_CHANCE = "dfl";
	public const string     RANGED_BOUNCE_CHANCE = "bnc";
    public const string     KNOCKDOWN_TIME_MULTIPLIER = "ktm";
    public const string     FLOOR_CRITICAL_DAMAGE_MULTIPLIER = "fcd";
    /// <summary>
    /// "cdd" is easily confused with CRITICAL_DAMAGE_CHANCE "cdm" and
    /// FLOOR_CRITICAL_DAMAGE_MULTIPLIER "fcd".
    /// </summary>
    public const string     CRITICAL_DAMAGE_MULTIPLIER = "cdd";
    public const string     SPLASH_DAMAGE_RADIUS_MULTIPLIER = "srm";
    public const string     RANGED_RANGE_MULTIPLIER = "rrm";
    public const string     ABSORPTION_CHANCE = "abs";
    public const string     EXPERIENCE_MULTIPLIER = "exp";
    public const string     ENERGY_MULTIPLIER = "eng";
    public const string     GOLD_MULTIPLIER = "gld";
    public const string     RESOURCES_MULTIPLIER = "res";
    public const string     SKILL_INCREMENT = "skl";
    public const string     IGNORE_ARMOR_CHANCE = "iar";
    
    //Status
    public const string RESIST_FEAR_CHANCE = "rfr";
    public const string RESIST_POISON_CHANCE = "rpo";
    public const string RESIST_SLOWDOWN_CHANCE = "rsc";
    /// <summary>
    /// This resist code is "frz". It does not start with "r" like the other resist codes.
    /// </summary>
    public const string RESIST_FREEZE_CHANCE = "frz";
    public const string STUN_CHANCE = "stn";
    public const string KNOCKDOWN_CHANCE = "kdw";
    public const string TOSS_CHANCE = "tos";
    public const string SLOWDOWN_CHANCE = "slw";

    // Attribute definitions
    private static Dictionary<string, AttributeDefinition> attributes = null;
    /// <summary>
    /// Both tables start null, so reads must come after Init.
    /// </summary>
    private static Dictionary<string, int> hl = null;

    static void Init() {}
}
