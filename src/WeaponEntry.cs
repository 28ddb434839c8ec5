/*
 * Carries one weapon's combat settings: type, damage at the two range ends with a random offset,
 * element, splash kind and amount, whether it may shoot while walking, an optional secondary melee
 * entry, and per-tag damage multipliers. Numeric values use fint rather than float, which keeps
 * them in the DeterministicSimulation number type.
 */
using DeterministicSimulation;

/// <summary>
/// Weapon master data. Every property setter is protected and stores into its private field.
/// </summary>
public class WeaponEntry : MasterListEntry
{
    private WeaponType weaponType;
    private DamageType damageType;
    /// <summary>
    /// Damage at the near and far range ends is kept as two separate values, and this class never
    /// combines them, so any blending happens in callers.
    /// </summary>
    private fint damageAtMinRange;
    private fint damageAtMaxRange;
    private fint damageRandomOffset;
    private DamageElementType damageElementType;
    private WeaponSplashType splashType;
    private fint splashDamage;
    private bool allowShootAndWalk;
    /// <summary>
    /// Unlike the other members, this is a public field with no property, so any code can reassign
    /// it, and nothing in this class keeps it in step with the id string below.
    /// </summary>
    public WeaponEntry SecondaryMeleeModeParameters;
    /// <summary>
    /// Stored as an id string beside the resolved SecondaryMeleeModeParameters entry.
    /// </summary>
    private string secondaryMeleeModeParametersWeaponId;
    /// <summary>
    /// Per-tag multipliers are held in a KeyValueCollection that may stay null until a subclass
    /// sets it, since nothing here initializes it.
    /// </summary>
    private KeyValueCollection damageMultiplierByTag;
    public WeaponType WeaponType
    { 
        get { return weaponType; }
        protected set { weaponType = value; }
    }
    public DamageType DamageType
    { 
        get { return damageType; }
        protected set 
        {
            damageType = value;
        }
    }
    public fint DamageAtMinRange
    { 
        get { return damageAtMinRange; }
        protected set 
        {
            damageAtMinRange = value;
        }
    }
    public fint DamageAtMaxRange
    { 
        get { return damageAtMaxRange; }
        protected set 
        {
            damageAtMaxRange = value;
        }
    }
    public fint DamageRandomOffset
    { 
        get { return damageRandomOffset; }
        protected set 
        {
            damageRandomOffset = value;
        }
    }
    public DamageElementType DamageElementType
    { 
        get { return damageElementType; }
        protected set 
        {
            damageElementType = value;
        }
    }
    public WeaponSplashType SplashType
    { 
        get { return splashType; }
        protected set 
        {
            splashType = value;
        }
    }
    public fint SplashDamage
    { 
        get { return splashDamage; }
        protected set 
        {
            splashDamage = value;
        }
    }
    public bool AllowShootAndWalk
    { 
        get { return allowShootAndWalk; }
        protected set 
        {
            allowShootAndWalk = value;
        }
    }
    public string SecondaryMeleeModeParametersWeaponId
    {
        get { return secondaryMeleeModeParametersWeaponId; }
        protected set 
        {
            secondaryMeleeModeParametersWeaponId = value;
        }
    }
    public KeyValueCollection DamageMultiplierByTag
    {
        get { return damageMultiplierByTag; }
        protected set 
        {
            damageMultiplierByTag = value;
        }
    }
}
