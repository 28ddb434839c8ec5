using DeterministicSimulation;

/// <summary>
/// Weapon master data. Every property setter is protected and has an empty body, so assigning
/// through a property changes nothing; values live only in the private fields.
/// </summary>
public class WeaponEntry : MasterListEntry
{
    private WeaponType weaponType;
    private DamageType damageType;
    private fint damageAtMinRange;
    private fint damageAtMaxRange;
    private fint damageRandomOffset;
    private DamageElementType damageElementType;
    private WeaponSplashType splashType;
    private fint splashDamage;
    private bool allowShootAndWalk;
    /// <summary>
    /// Public field, so callers can assign it directly, unlike the properties below.
    /// </summary>
    public WeaponEntry SecondaryMeleeModeParameters;
    /// <summary>
    /// Stored as an id string beside the resolved SecondaryMeleeModeParameters entry; nothing here
    /// fills one from the other.
    /// </summary>
    private string secondaryMeleeModeParametersWeaponId;
    private KeyValueCollection damageMultiplierByTag;
    public WeaponType WeaponType
    { 
        get { return weaponType; }
        protected set {}
    }
    public DamageType DamageType
    { 
        get { return damageType; }
        protected set 
        {
        }
    }
    public fint DamageAtMinRange
    { 
        get { return damageAtMinRange; }
        protected set 
        {
        }
    }
    public fint DamageAtMaxRange
    { 
        get { return damageAtMaxRange; }
        protected set 
        {
        }
    }
    public fint DamageRandomOffset
    { 
        get { return damageRandomOffset; }
        protected set 
        {
        }
    }
    public DamageElementType DamageElementType
    { 
        get { return damageElementType; }
        protected set 
        {
        }
    }
    public WeaponSplashType SplashType
    { 
        get { return splashType; }
        protected set 
        {
        }
    }
    public fint SplashDamage
    { 
        get { return splashDamage; }
        protected set 
        {
        }
    }
    public bool AllowShootAndWalk
    { 
        get { return allowShootAndWalk; }
        protected set 
        {
        }
    }
    public string SecondaryMeleeModeParametersWeaponId
    {
        get { return secondaryMeleeModeParametersWeaponId; }
        protected set 
        {
        }
    }
    public KeyValueCollection DamageMultiplierByTag
    {
        get { return damageMultiplierByTag; }
        protected set 
        {
        }
    }
}
