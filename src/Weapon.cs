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
	private bool attacking;

	/// <summary>
	/// The damage roll moves the damage by up to DamageRandomOffset, in this many steps each way.
	/// </summary>
	private const int DAMAGE_ROLL_STEPS = 10;

	/// <summary>
	/// Starts at 1 so stamina use is unchanged until a multiplier is set.
	/// </summary>
	private fint staminaConsumptionRateMultiplier = (fint)1f;
	
	#endregion

	#region INIT
	public Weapon(WeaponParameters parameters, DeterministicRandom random, CoverPointsManager coverPointsManager)
	{
		avatar = parameters.avatar;
		this.random = random;
		this.coverPointsManager = coverPointsManager;

		weaponParametersDefault = parameters.weaponEntry;
		weaponLevelParametersDefault = parameters.weaponLevelEntry;
		weaponViewParametersDefault = parameters.weaponViewEntry;
		weaponParametersMelee = weaponParametersDefault.SecondaryMeleeModeParameters;
		weaponLevelParametersMelee = weaponLevelParametersDefault;
		weaponViewParametersMelee = weaponViewParametersDefault;

		AvatarAttributes attributes = avatar.Attributes;
		randomDamageBag = new BingoBag(-DAMAGE_ROLL_STEPS, DAMAGE_ROLL_STEPS);
		randomCriticalBag = new BingoBagChance(attributes.CriticalDamageChance.ToInt());
		randomHitBag = new BingoBagChance(attributes.HitChance.ToInt());
		randomStunBag = new BingoBagChance(attributes.StunChance.ToInt());
		randomKnockdownBag = new BingoBagChance(attributes.KnockdownChance.ToInt());
		randomSlowdownBag = new BingoBagChance(attributes.SlowdownChance.ToInt());
		randomTossBag = new BingoBagChance(attributes.TossChance.ToInt());

		projectileTemplateProjectileParameters = new ProjectileParameters();
		SetActiveParameters(weaponParametersDefault);
	}
	#endregion
	#region PROPERTIES
	public fint StaminaConsumptionRateMultiplier
	{
		get { return staminaConsumptionRateMultiplier; }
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
		this.weaponListener = weaponListener;
	}

        /// <summary>
        /// Switches between the weapon's default entry and its secondary melee mode.
        /// </summary>
        public void SetActiveParameters(WeaponEntry parameters)
        {
		bool melee = (parameters != weaponParametersDefault);
		activeWeaponParameters = parameters;
		activeWeaponLevelParameters = melee ? weaponLevelParametersMelee : weaponLevelParametersDefault;
		activeWeaponViewParameters = melee ? weaponViewParametersMelee : weaponViewParametersDefault;
		isMeleeWeapon = (parameters.WeaponType == WeaponType.Melee);
		timeBetweenShots = fint.One / activeWeaponLevelParameters.Rate;
		magazineProjectilesLeft = activeWeaponLevelParameters.MagazineSize;

		projectileTemplateProjectileParameters.weaponEntry = activeWeaponParameters;
		projectileTemplateProjectileParameters.weaponLevelEntry = activeWeaponLevelParameters;
		projectileTemplateProjectileParameters.projectileEntry = activeWeaponLevelParameters.Projectile;
        }

	public void SetAttacking(bool attacking)
	{
		this.attacking = attacking;
	}

	public WeaponEntry ActiveParameters
	{
		get { return activeWeaponParameters; }
	}

	public WeaponEntry DefaultParameters
	{
		get { return weaponParametersDefault; }
	}

	public WeaponEntry MeleeParameters
	{
		get { return weaponParametersMelee; }
	}

	public fint Range
	{
		get { return isMeleeWeapon ? activeWeaponLevelParameters.Range : activeWeaponLevelParameters.Range * avatar.Attributes.RangedRangeMultiplier; }
	}

	public bool IsInRange(WorldObject target)
	{
		fint range = Range;
		return (target.Position - avatar.Position).sqrMagnitude <= range * range;
	}

	/// <summary>
	/// The avatar can attack, the time between shots has passed since the last attack and no
	/// reload is going on.
	/// </summary>
	public bool CanAttack
	{
		get
		{
			fint time = avatar.Simulation.fixedTime;
			return avatar.CanAttack && (lastAttackTime == 0 || time >= lastAttackTime + timeBetweenShots) && time >= recoveringFromShotUntilTime;
		}
	}

	/// <summary>
	/// Rolls an attack on the target: whether it hits, its damage by distance with the random
	/// offset, the avatar's damage attributes, a critical and a hit type.
	/// </summary>
	public void GetAttack(WorldObject target, out AttackInfo attackInfo, out DamageInfo damage)
	{
		AvatarAttributes attributes = avatar.Attributes;
		WeaponEntry entry = activeWeaponParameters;
		FVector2 delta = target.Position - avatar.Position;

		attackInfo = new AttackInfo();
		attackInfo.source = avatar;
		attackInfo.target = new TargetInfo(target);
		attackInfo.sqrDistance = delta.sqrMagnitude;
		attackInfo.hitTarget = randomHitBag.ShouldHappen(random);

		fint range = Range;
		fint distanceFactor = (range > 0) ? fint.Min(delta.magnitude / range, fint.One) : 0;
		fint amount = entry.DamageAtMinRange + (entry.DamageAtMaxRange - entry.DamageAtMinRange) * distanceFactor;
		amount += entry.DamageRandomOffset * randomDamageBag.Next(random) / DAMAGE_ROLL_STEPS;
		if (isMeleeWeapon) {
			amount = (amount + attributes.MeleeDamage) * attributes.MeleeDamageMultiplier;
		} else {
			amount = (amount + attributes.RangedDamage) * attributes.RangedDamageMultiplier;
		}

		damage = new DamageInfo();
		damage.damageType = entry.DamageType;
		damage.damageElementType = entry.DamageElementType;
		damage.ignoreArmorChance = attributes.IgnoreArmorChance;
		damage.critical = randomCriticalBag.ShouldHappen(random);
		if (damage.critical) {
			amount *= attributes.CriticalDamageMultiplier;
			Avatar targetAvatar = target as Avatar;
			if (targetAvatar != null && targetAvatar.IsKnockedDown) {
				amount *= attributes.FloorCriticalDamageMultiplier;
			}
		}
		damage.amount = amount;
		lastShotCritical = damage.critical;

		if (randomStunBag.ShouldHappen(random)) {
			damage.hitType = HitType.Stunned;
		} else if (randomKnockdownBag.ShouldHappen(random)) {
			damage.hitType = HitType.Knockdown;
		} else if (randomSlowdownBag.ShouldHappen(random)) {
			damage.hitType = HitType.Slowdown;
		} else if (randomTossBag.ShouldHappen(random)) {
			damage.hitType = HitType.Toss;
		}
	}

	/// <summary>
	/// Carries out a rolled attack: a weapon with a projectile fires it, any other hits or misses
	/// at once.
	/// </summary>
	public void Attack(AttackInfo attackInfo, DamageInfo damage)
	{
		fint time = avatar.Simulation.fixedTime;
		lastAttackTime = time;
		attacking = true;
		if (activeWeaponLevelParameters.MagazineSize > 0 && --magazineProjectilesLeft <= 0) {
			magazineProjectilesLeft = activeWeaponLevelParameters.MagazineSize;
			recoveringFromShotUntilTime = time + activeWeaponLevelParameters.ReloadTime;
		}

		FVector2 direction = (attackInfo.target.TargetPosition - avatar.Position).normalized;
		if (isMeleeWeapon == false && activeWeaponLevelParameters.Projectile != null) {
			projectileTemplateProjectileParameters.attackInfo = attackInfo;
			projectileTemplateProjectileParameters.damage = damage;
			projectileTemplateProjectileParameters.bounceChance = avatar.Attributes.RangedBounceChance;
			avatar.Simulation.AddEntityImmediately<Projectile>(projectileTemplateProjectileParameters, true);
		} else if (attackInfo.hitTarget) {
			WeaponUtils.HitTarget(attackInfo, damage, direction, 0, null, false);
		} else {
			WeaponUtils.MissTarget(attackInfo, damage, direction, 0, null);
		}

		avatar.OnWeaponAttacked(attackInfo, damage);
		if (weaponListener != null) {
			weaponListener.OnAttack(attackInfo, damage);
		}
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
