using UnityEngine;
using DeterministicSimulation;

public class Weapon
{
	#region PARAMETERS

	private WeaponEntry activeWeaponParameters;
	private WeaponEntry weaponParametersDefault;
	private WeaponEntry weaponParametersMelee;
	private WeaponLevelEntry activeWeaponLevelParameters;
	private WeaponLevelEntry weaponLevelParametersDefault;
	private WeaponLevelEntry weaponLevelParametersMelee;
	private WeaponViewEntry activeWeaponViewParameters;
	private WeaponViewEntry weaponViewParametersDefault;
	private WeaponViewEntry weaponViewParametersMelee;
        private Avatar avatar;

	private int magazineProjectilesLeft;
	private fint lastAttackTime;
	/// <summary>
	/// Example: a rate of 4 shots per second gives 0.25 between shots.
	/// </summary>
	private fint timeBetweenShots; /* Tiempo entre dos tiros, es el inverso a la velocidad de ataque. (1/rate) */
	
	private fint recoveringFromShotUntilTime;

	/* Estas variables solo se usan a los fines de mostrar en qué se impactó */
	private bool lastShotCritical;//El tiro fue critico
	private bool lastShotSkillShot;

	//Valores calculados con skills, sin elementos ni nada, solo se calculan cuando se hacen skills (equiparse un skill, reponerse, revivir)
	private fint damageMultiplierByTagBase; /* Ej: en armas de long range, daño x 1.2 a enemigos aereos. */
											/* uso restringido para el SkillAlloyAndMetal (+ dmg temporal), no usar directamente, sino la propiedad DamageMultiplierByTag */

	private DeterministicRandom random;
	
	private CoverPointsManager coverPointsManager;
	
	/// <summary>
	/// Bingo bags draw each random roll for damage, critical, hit and status effects from the
	/// deterministic random source.
	/// </summary>
	private BingoBag randomDamageBag;
	private BingoBagChance randomCriticalBag;
	private BingoBagChance randomHitBag;
	private BingoBagChance randomStunBag;
	private BingoBagChance randomKnockdownBag;
	private BingoBagChance randomSlowdownBag;
	private BingoBagChance randomTossBag;
	
	/// <summary>
	/// Controla los eventos que en ataque se disparan desde Weapon.
	/// Ejemplo: laser que queda prendido, luego este valor se pasa a Projectile/Beam.speed para incrementar la velocidad del rayo.
	/// Ej2: rayo que provoca thunderfly
	/// </summary>
	private WeaponListener weaponListener;

	public WeaponMeleeAnimation weaponAnimation;
	public bool isMeleeWeapon;

	/// <summary>
	/// Starts at 1 so stamina use is unchanged until a multiplier is set.
	/// </summary>
	private fint staminaConsumptionRateMultiplier = (fint)1f;
	
	#endregion

	#region INIT
	public Weapon(WeaponParameters parameters, DeterministicRandom random, CoverPointsManager coverPointsManager)
	{
	}
	#endregion
	#region PROPERTIES
	public fint StaminaConsumptionRateMultiplier
	{
		set 
		{
			staminaConsumptionRateMultiplier = value;
		}
	}
	
	public fint DamageMultiplierByTagBase
	{
		set 
		{
			damageMultiplierByTagBase = value;
		}
	}
	#endregion
	#region INTERFACE
	public void PrepareAttack()
	{
		// Resetting the last attack time to zero lets the first shot skip the wait between shots.
		lastAttackTime = 0;
	}
	
	public void SetWeaponListener(WeaponListener weaponListener)
	{
	}

        public void SetActiveParameters(WeaponEntry parameters)
        {
        }

	public void SetAttacking(bool attacking)
	{
	}
	#endregion
		
	#region PROJECTILES
	#region PROJECTILE_TEMPLATE
	private EntityTemplate projectileTemplate;

	private ProjectileParameters projectileTemplateProjectileParameters;

	private WorldTransformParameters projectileTemplateWorldTransformParameters;
	#endregion
	#endregion
}
