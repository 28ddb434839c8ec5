/*
 * Registry of attribute definitions keyed by short mod codes. The constants name each code. Init
 * builds one AttributeDefinition per code, passing the code and two or three numbers, and Get
 * looks a code up. The table is built on the first Get and then kept in a static field. Every
 * later Get reads that table.
 */
using System;

using System.Collections.Generic;

using static BlackLordInfo;

/// <summary>
/// Each constant's text is the dictionary key used by Init and Get, so all of them must differ; the
/// codes listed here are all distinct.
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
    public const string RESIST_FREEZE_CHANCE = "frz";
    public const string STUN_CHANCE = "stn";
    public const string KNOCKDOWN_CHANCE = "kdw";
    public const string TOSS_CHANCE = "tos";
    public const string SLOWDOWN_CHANCE = "slw";

    // Attribute definitions
    private static Dictionary<string, AttributeDefinition> attributes = null;
    private static Dictionary<string, int> hl = null;

    /// <summary>
    /// Called only from Get while attributes is null. Chances pass 0 and 100, damage and health
    /// pass 0 and 100000, RANGED_MULTISHOTS and COMBO_ATTACKS pass 1 and 10. Multipliers add a
    /// third number, which is 1 for most of them and 2 for CRITICAL_DAMAGE_MULTIPLIER.
    /// </summary>
    static void Init()
    {
        // The field is assigned before any Add, because Add writes into it.
        attributes = new Dictionary<string, AttributeDefinition>();
        Add(new AttributeDefinition(COVER_CHANCE, 0, 100));
        Add(new AttributeDefinition(DODGE_CHANCE, 0, 100));
        Add(new AttributeDefinition(ARMOR, 0, 100));
        Add(new AttributeDefinition(MAGIC_ARMOR, 0, 100));
        Add(new AttributeDefinition(POISON_ARMOR, 0, 100));
        Add(new AttributeDefinition(FIRE_ARMOR, 0, 100));
        Add(new AttributeDefinition(ICE_ARMOR, 0, 100));
        Add(new AttributeDefinition(LIGHTNING_ARMOR, 0, 100));
        Add(new AttributeDefinition(MELEE_DAMAGE, 0, 100000));
        Add(new AttributeDefinition(RANGED_DAMAGE, 0, 100000));
        Add(new AttributeDefinition(CRITICAL_DAMAGE_CHANCE, 0, 100));
        // ACCURACY (100) and SPEED (2) are the only entries that are not multipliers and still
        // pass a third number.
        Add(new AttributeDefinition(ACCURACY, 0, 100, 100));
        Add(new AttributeDefinition(SPEED, 0, 100, 2));
        Add(new AttributeDefinition(SPRINT_SPEED, 0, 100));
        Add(new AttributeDefinition(LUCK, 0, 100));
        Add(new AttributeDefinition(FOV_SHOOT_WALK, 0, 360));
        Add(new AttributeDefinition(JUMP_INTO_BATTLE, 0, 100));
        Add(new AttributeDefinition(MELEE_BLOCK_CHANCE, 0, 100));
        Add(new AttributeDefinition(RANGED_BLOCK_CHANCE, 0, 100));
        Add(new AttributeDefinition(FOCUS_CHANCE, 0, 100));
        Add(new AttributeDefinition(HEALTH, 0, 100000));
        Add(new AttributeDefinition(LIFESTEAL, 0, 100));
        Add(new AttributeDefinition(AVATAR_STAMINA_CONSUMPTION_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(AVATAR_SPEED_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(SPLASH_DAMAGE_RADIUS, 0, 100));
        Add(new AttributeDefinition(RANGED_MULTISHOT_RANDOMIZE_TARGETS, 0, 1));
        Add(new AttributeDefinition(RANGED_MULTISHOTS, 1, 10));
        Add(new AttributeDefinition(COMBO_ATTACKS, 1, 10));
        Add(new AttributeDefinition(RANGED_DEFLECT_CHANCE, 0, 100));
        Add(new AttributeDefinition(RANGED_BOUNCE_CHANCE, 0, 100));
        Add(new AttributeDefinition(KNOCKDOWN_TIME_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(FLOOR_CRITICAL_DAMAGE_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(CRITICAL_DAMAGE_MULTIPLIER, 0, 10, 2));
        Add(new AttributeDefinition(SPLASH_DAMAGE_RADIUS_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(RANGED_RANGE_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(ABSORPTION_CHANCE, 0, 100));
        Add(new AttributeDefinition(EXPERIENCE_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(ENERGY_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(GOLD_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(RESOURCES_MULTIPLIER, 0, 10, 1));
        Add(new AttributeDefinition(SKILL_INCREMENT, 0, 10));
        Add(new AttributeDefinition(IGNORE_ARMOR_CHANCE, 0, 100));
        Add(new AttributeDefinition(RESIST_FEAR_CHANCE, 0, 100));
        Add(new AttributeDefinition(RESIST_POISON_CHANCE, 0, 100));
        Add(new AttributeDefinition(RESIST_SLOWDOWN_CHANCE, 0, 100));
        Add(new AttributeDefinition(RESIST_FREEZE_CHANCE, 0, 100));
        Add(new AttributeDefinition(STUN_CHANCE, 0, 100));
        Add(new AttributeDefinition(KNOCKDOWN_CHANCE, 0, 100));
        Add(new AttributeDefinition(TOSS_CHANCE, 0, 100));
        Add(new AttributeDefinition(SLOWDOWN_CHANCE, 0, 100));
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a ModCode that is already present, so each code
    /// can be registered only once.
    /// </summary>
    static void Add(AttributeDefinition definition)
    {
        attributes.Add(definition.ModCode, definition);
    }

    public static AttributeDefinition Get(string modCode)
    {
        // Lazy build: the first lookup pays for constructing every definition.
        if (attributes == null) {
            Init();
        }
        AttributeDefinition definition;
        // For an unknown code, TryGetValue leaves definition null, so Get returns null instead of
        // throwing and callers must check for it; a null modCode throws ArgumentNullException.
        attributes.TryGetValue(modCode, out definition);
        return definition;
    }
}
