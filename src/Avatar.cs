/*
 * Runs one fighter in the deterministic simulation. OnInit builds its stat stack, weapons, skills
 * and behavior tree; OnUpdate then counts down its timers, deals elemental damage, updates
 * stamina, skills and the tree once per tick, and finally clears that tick's events. Incoming hits
 * go through OnDamage, which rolls the avoidance chances on the shared DeterministicRandom,
 * applies armor and the hit's disabling effect, and queues an event. Stun, knockdown, slowdown,
 * freeze, fear, confusion and toss are timers or flags set here and read through the Is and Can
 * properties. Every stat change goes through UpdateAttributes, which rebuilds AvatarAttributes
 * from the modifier list and caps health to the new maximum.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class Avatar : WorldObject, WorldTransformListener
{
    public static readonly fint MIN_ACTION_SCORE = 0;    
    public static readonly fint MAX_ACTION_SCORE = 1000;
    /// <summary>
    /// Created on first use in UpdateBuffs. Like tmpDebuffs and tmpBuffsAndDebuffs, it is shared by
    /// all avatars and emptied at the start of every call.
    /// </summary>
    private static List<AttributeModifier> tmpBuffs = null;

    /// <summary>
    /// Elemental damage lands in steps of this length. Each step deals a quarter of the per-second
    /// amount.
    /// </summary>
    private static fint IGNITE_STEP_TIME = fint.FromMilliseconds(250);

	/// <summary>
	/// How long the hit types of a DamageInfo disable an avatar, and how far a toss throws it.
	/// </summary>
	static fint HIT_KNOCKDOWN_TIME = 1;
	static fint HIT_STUN_TIME = 2;
	static fint HIT_SLOWDOWN_TIME = 3;
	static fint HIT_TOSS_DISTANCE = 2;

	/// <summary>
	/// Stamina is spent by walking, one point a second at the base rate, and comes back while the
	/// avatar stands.
	/// </summary>
	static fint MAX_STAMINA = 20;
	static fint STAMINA_RECOVERY_PER_SECOND = 2;
    

	int id;
	AvatarEntry avatarEntry = null;
	AvatarLevelEntry avatarLevelEntry = null;
	AvatarViewEntry avatarViewEntry = null;
	
	protected HeroQuality avatarQuality;
	protected int avatarNumber;
	protected fint rotationSpeed;
	/// <summary>
	/// Health from the avatar entry before any modifiers. UpdateAttributes passes it to
	/// AvatarAttributes.Compute as the base value for HEALTH.
	/// </summary>
	protected fint baseMaxHealth;
	/// <summary>
	/// Seconds spent alive since the last Spawn. OnUpdate adds to it only while IsAlive.
	/// </summary>
	protected fint aliveTime;

	/// <summary>
	/// Several modifier sets at once; AvatarAttributes.Update takes this list to rebuild
	/// the stats.
	/// </summary>
	protected List<AttributeModifiers> attributeModifiers = new List<AttributeModifiers>();

	protected AvatarTeam team;
	protected AvatarType type;

	protected Weapon activeWeapon = null;
	protected Weapon weaponDefault = null;
	protected Weapon weaponMelee = null;
	public AvatarBehaviorTree behaviorTree = null;

	protected Skill activeSkill = null;
	protected Skill[] skills;

	public AvatarEventsQueue events = new AvatarEventsQueue();
	public AvatarPathWalker pathWalker;

	public CoverPointsManager coverPointsManager;
	public AvatarsManager avatarsManager;
	

	protected DeterministicRandom random;
	protected AvatarListener avatarListener = null;
	
	/// <summary>
	/// Timers in seconds, counted down by OnUpdate. Confusion, knockdown and stun are floored at
	/// zero. Scare and slowdown act only on the tick their timer crosses zero. Each state lasts
	/// while its timer is above zero, except fear, which lasts while scareSource is set.
	/// </summary>
	protected fint confusionTime;
	protected WorldObject scareSource;
	protected fint scareTime;
	protected fint knockDownTime;
	protected fint slowDownTime;
	protected fint stunnedTime;

	/// <summary>
	/// Freeze uses a flag alongside its timer. OnUpdate clears the flag and tells the listener when
	/// the timer runs out.
	/// </summary>
	protected bool frozen = false;
	protected fint frozenTime;

	protected fint hitDelayTime;
	protected fint idleTime;

	/// <summary>
	/// Kept between zero and MAX_STAMINA by UpdateStamina. AvatarPathWalker.WalkTo stops the avatar
	/// at zero unless ignoreStamina is set.
	/// </summary>
	protected fint stamina;

	protected AvatarEndPosition endPosition = null;

	protected BattleDirector followingBattleDirector = null;

	/// <summary>
	/// Set by Toss and cleared by TossEnded. While set, a death is recorded as a toss death in
	/// OnKilled.
	/// </summary>
	protected bool tossed = false;
	protected FVector2 tossedToPosition;
	protected TossType tossType;
	protected fint verticalPositionOffset;
	protected fint tossedKnockdownTime;
	protected fint verticalSpeed;
	protected bool tossedWaitingOnFloor = false;

	/// <summary>
	/// Jump target and facing, held from Jump until JumpEnded.
	/// </summary>
	protected bool jumping = false;
	protected JumpType jumpType;
	protected FVector2 jumpingToPosition;
	protected WorldObject jumpLookingAtTarget = null;

	protected bool blocking;

	/// <summary>
	/// While elementalDamage is set, OnUpdate deals one step of damage each time fixedTime reaches
	/// elementalDamageNextDamageTime, taking a step off elementalDamageTime.
	/// </summary>
	protected bool elementalDamage;
	protected fint elementalDamagePerSecond;
	protected DamageElementType elementalDamageElementType;
	protected fint elementalDamageTime;
	protected fint elementalDamageNextDamageTime;
	protected Avatar elementalDamageByAvatar;	

	/// <summary>
	/// Recorded by SetDeathType when the avatar dies. Spawn resets the type to Normal and drops the
	/// killer.
	/// </summary>
	protected WorldObject killerWorldObject;
	protected DamageInfo killerDamage;
	protected AvatarDeathType deathType;

	protected int killedEnemies;

	/// <summary>
	/// When set, OnDamage caps each hit at health minus one.
	/// </summary>
	protected bool unkillable;
	protected bool disableAttacks;
	protected bool invalidTarget = false;

	protected fint spawningTime;

	protected AvatarAttributes attributes = null;

	protected bool canWalk = true;
	/// <summary>
	/// Checked by KnockDown, Stun, Slowdown, Toss, Confuse, Scare and Freeze, so clearing it makes
	/// the avatar immune to all of them.
	/// </summary>
	protected bool canBeDisabled = true;
	protected bool canUseSkillShot = true;
	protected bool canBeResurrected = true;
	protected bool isResurrection;

	/// <summary>
	/// A single modifier set that OnInit adds to attributeModifiers once. UpdateBuffs replaces its
	/// Modifiers array, so buffs change stats without touching the list itself.
	/// </summary>
	AttributeModifiers buffsAndDebuffs = new AttributeModifiers();
	/// <summary>
	/// Buffs and debuffs are kept apart so the listener can be told which is which; both end up
	/// merged into buffsAndDebuffs.
	/// </summary>
	List<AttributeModifiers> buffs = new List<AttributeModifiers>();
	List<AttributeModifiers> debuffs = new List<AttributeModifiers>();

	static List<AttributeModifier> tmpDebuffs = new List<AttributeModifier>();
	static List<AttributeModifier> tmpBuffsAndDebuffs = new List<AttributeModifier>();

	static Dictionary<string, int> hm = new Dictionary<string, int>();

    /// <summary>
    /// Finds the path walker that OnInit added to the entity, plus the avatars manager.
    /// </summary>
    protected override void OnInitDependencies()
	{
		base.OnInitDependencies();
		pathWalker = entity.FindComponent<AvatarPathWalker>();
		avatarsManager = simulation.GetManager<AvatarsManager>();
	}

    protected override void OnInit(object parameters)
	{
		AvatarParameters p = (AvatarParameters) parameters;
		base.OnInit(p);
		// OnInit runs before OnInitDependencies, so the weapons' dependencies are found here.
		random = simulation.GetManager<DeterministicRandom>();
		coverPointsManager = simulation.GetManager<CoverPointsManager>();
		id = p.id;
		team = p.team;
		type = p.type;
		avatarEntry = p.avatarEntry;
		avatarLevelEntry = p.avatarLevelEntry;
		avatarViewEntry = p.avatarViewEntry;
		avatarQuality = p.quality;
		avatarNumber = p.avatarNumber;
		rotationSpeed = p.rotationSpeed;
		isResurrection = p.isResurrection;
		damageable = true;
		stamina = MAX_STAMINA;

		// Armor from the entry goes in as an absolute modifier, so it adds up with level and
		// parameter armor in the same sum.
		baseMaxHealth = avatarEntry.Health;
		attributeModifiers.Add(new AttributeModifiers(new AttributeModifier[] {
			new AttributeModifier(AttributeDefinitions.ARMOR, avatarEntry.Armor, AttributeModifierMode.Absolute) }));
		if (avatarLevelEntry != null) {
			attributeModifiers.Add(new AttributeModifiers(avatarLevelEntry.BaseAttributes));
		}
		// This set may be null; AvatarAttributes.Sum skips null sets.
		attributeModifiers.Add(p.attributeModifiers);
		attributeModifiers.Add(buffsAndDebuffs);
		// The attributes object must exist before UpdateAttributes runs. Health is set only
		// afterwards, because UpdateAttributes is what computes maxHealth.
		attributes = new AvatarAttributes(this);
		UpdateAttributes();
		health = maxHealth;

		// A null weapon entry leaves that weapon null. The primary weapon starts as the active
		// one.
		weaponDefault = CreateWeapon(p.weaponEntry, p.weaponLevelEntry, p.weaponViewEntry);
		weaponMelee = CreateWeapon(p.secondaryWeaponEntry, p.secondaryWeaponLevelEntry, p.secondaryWeaponViewEntry);
		SetActiveWeapon(weaponDefault);

		activeSkill = Skill.Create(p.activeSkill, p.activeSkillLevel, this);
		// FindAll drops null skills, so skills holds at most three entries, with the active skill
		// first when present.
		skills = System.Array.FindAll(new Skill[] { activeSkill, Skill.Create(p.passiveSkill1, p.passiveSkill1Level, this),
			Skill.Create(p.passiveSkill2, p.passiveSkill2Level, this) }, skill => skill != null);

		// The walker added here is the one OnInitDependencies looks up.
		entity.AddComponent<AvatarPathWalker>(null);
		behaviorTree = new AvatarBehaviorTree(this, p.automaticSkillActivation);
	}

	/// <summary>
	/// Builds a Weapon that shares this avatar's random source and cover manager. Returns null when
	/// there is no entry, for example when no secondary weapon is set.
	/// </summary>
	Weapon CreateWeapon(WeaponEntry weaponEntry, WeaponLevelEntry weaponLevelEntry, WeaponViewEntry weaponViewEntry)
	{
		if (weaponEntry == null) {
			return null;
		}
		WeaponParameters weaponParameters = new WeaponParameters();
		weaponParameters.weaponEntry = weaponEntry;
		weaponParameters.weaponLevelEntry = weaponLevelEntry;
		weaponParameters.weaponViewEntry = weaponViewEntry;
		weaponParameters.avatar = this;
		return new Weapon(weaponParameters, random, coverPointsManager);
	}

    protected override void OnUpdate()
	{
		// One over simulation.deltaTime is what each timer loses per tick. With deltaTime at 20
		// that is 0.05, so a 2 second stun lasts 40 ticks.
		fint delta = fint.One / simulation.deltaTime;
		if (IsAlive) {
			aliveTime += delta;
		}
		confusionTime = fint.Max(confusionTime - delta, 0);
		knockDownTime = fint.Max(knockDownTime - delta, 0);
		stunnedTime = fint.Max(stunnedTime - delta, 0);
		// Expiry of fear drops scareSource, which is what IsScared reads.
		if (scareTime > 0) {
			scareTime -= delta;
			if (scareTime <= 0) {
				scareSource = null;
			}
		}
		// UpdateAttributes runs after the timer has reached zero, so AvatarAttributes sees
		// IsSlowedDown as false and restores full speed.
		if (slowDownTime > 0) {
			slowDownTime -= delta;
			if (slowDownTime <= 0) {
				UpdateAttributes();
				if (avatarListener != null) {
					avatarListener.OnSlowStateChange(false, 0);
				}
			}
		}
		if (frozen) {
			frozenTime -= delta;
			if (frozenTime <= 0) {
				frozen = false;
				if (avatarListener != null) {
					avatarListener.OnFrozenStateChange(false, 0);
				}
			}
		}
		// Only one step is dealt per tick. Example: 8 per second for 1 second gives steps of 2 at
		// 0.25, 0.5, 0.75 and 1 second after the hit; after the fourth, elementalDamageTime is 0
		// and the burn stops.
		if (elementalDamage && simulation.fixedTime >= elementalDamageNextDamageTime) {
			elementalDamageNextDamageTime += IGNITE_STEP_TIME;
			elementalDamageTime -= IGNITE_STEP_TIME;
			DamageInfo damage = new DamageInfo();
			damage.amount = elementalDamagePerSecond * IGNITE_STEP_TIME;
			// As explosion damage it cannot be dodged, blocked or deflected; armor still counts.
			damage.damageType = DamageType.Explosion;
			damage.damageElementType = elementalDamageElementType;
			Damage(damage, FVector2.zero, elementalDamageByAvatar);
			// The flag is checked again because the step above can kill the avatar, and OnKilled
			// already stops the burn.
			if (elementalDamage && elementalDamageTime <= 0) {
				StopElementalDamage();
			}
		}
		UpdateStamina();
		// Passive skills activate themselves whenever they are ready.
		foreach (Skill skill in skills) {
			// Every skill is updated; only the active skill waits for ActivateSkill.
			skill.Update();
			if (skill != activeSkill) {
				skill.Activate();
			}
		}
		// The tree runs after the timers and skills, so it sees this tick's states and events.
		behaviorTree.Update();
		if (avatarListener != null) {
			avatarListener.OnUpdateAnimation(behaviorTree.blackboard.animationInfo);
			avatarListener.OnUpdateSound(behaviorTree.blackboard.currentSoundId, behaviorTree.blackboard.currentSoundType);
		}
		// Events queued by OnDamage, OnDodge and OnCollisionHit are read by the tree above and
		// then dropped, so each lasts at most until the end of the avatar's next update.
		events.Clear();
	}

	/// <summary>
	/// Walking spends stamina scaled by the avatar's and the weapon's consumption multipliers;
	/// otherwise stamina recovers. The result is clamped to zero through MAX_STAMINA.
	/// </summary>
	private void UpdateStamina()
	{
		fint delta = fint.One / simulation.deltaTime;
		if (pathWalker != null && pathWalker.Walking) {
			stamina -= delta * attributes.StaminaConsumptionMultiplier * activeWeapon.StaminaConsumptionRateMultiplier;
		} else {
			// Recovery does not depend on any attribute: from empty, 2 points a second refill the
			// 20 points in 10 seconds.
			stamina += delta * STAMINA_RECOVERY_PER_SECOND;
		}
		stamina = fint.Min(fint.Max(stamina, 0), MAX_STAMINA);
	}

    protected override void OnTargetHit(DamageInfo finalDamage, WorldObject receiver)
	{
		// LifeSteal is a percent of the damage dealt: 40 damage with 25 gives a 10 point heal.
		if (attributes.LifeSteal > 0) {
			Heal(finalDamage.amount * attributes.LifeSteal / 100);
		}
		// Counts a kill when the receiver is dead after this hit.
		if (receiver.IsAlive == false) {
			killedEnemies++;
		}
		Avatar enemy = receiver as Avatar;
		if (enemy != null) {
			foreach (Skill skill in skills) {
				skill.TargetHit(finalDamage, enemy);
			}
		}
	}


    protected override void OnKilled(DamageInfo damage, WorldObject killer)
	{
		// The death counts as a toss death if the avatar was already flying or if the killing hit
		// itself was a toss.
		SetDeathType((tossed || damage.hitType == HitType.Toss) ? AvatarDeathType.Toss : AvatarDeathType.Normal, damage, killer);
		// Timers, the burn, walking and attacking all stop, so nothing acts on the dead avatar.
		CancelDisablers();
		if (elementalDamage) {
			StopElementalDamage();
		}
		pathWalker.Stop();
		activeWeapon.SetAttacking(false);
		foreach (Skill skill in skills) {
			skill.AvatarDeath();
		}
	}

	public void OnWeaponPrepared() { }

	/// <summary>
	/// Forwards each weapon attack to every skill.
	/// </summary>
	public void OnWeaponAttacked(AttackInfo attackInfo, DamageInfo damage)
	{
		foreach (Skill skill in skills) {
			skill.WeaponAttack(attackInfo, damage);
		}
	}

	protected void SetDeathType(AvatarDeathType deathType, DamageInfo damage, WorldObject killer)
	{
		this.deathType = deathType;
		killerDamage = damage;
		killerWorldObject = killer;
	}

    /// <summary>
    /// Only queues a Dodged event, which the tree can read this tick.
    /// </summary>
    protected override void OnDodge(DamageInfo damage, WorldObject damager)
	{
		AvatarEvent avatarEvent = new AvatarEvent();
		avatarEvent.type = AvatarEventType.Dodged;
		avatarEvent.attacker = damager;
		avatarEvent.damage = damage;
		events.Enqueue(avatarEvent);
	}

	/// <summary>
	/// Dodge, block, deflect and absorb may turn the damage away, in that order; what gets through
	/// is cut by the armor of its element, then its hit type takes effect.
	/// </summary>
	protected override bool OnDamage(ref DamageInfo damage, FVector2 damageDirection, WorldObject damager)
	{
		// ignoreAllDefenses skips dodge, block, deflect, absorb and armor; the unkillable cap
		// below still applies.
		if (damage.ignoreAllDefenses == false) {
			bool direct = damage.damageType != DamageType.Explosion;
			// Dodge and block are rolled only for damage types other than Explosion.
			if (direct && Roll(attributes.DodgeChance)) {
				Miss(damage, damageDirection, damager);
				OnDodge(damage, damager);
				return false;
			}
			// Melee hits use the melee block chance and every other type the ranged one. A
			// successful block also sets the blocking flag.
			if (direct && Roll(damage.damageType == DamageType.Melee ? attributes.BlockMeleeChance : attributes.BlockRangedChance)) {
				StartBlocking();
				Miss(damage, damageDirection, damager);
				return false;
			}
			// Deflection applies to ranged damage only.
			if (damage.damageType == DamageType.Ranged && Roll(attributes.RangedDeflectChance)) {
				DamageDeflected(damage, damager);
				return false;
			}
			// Absorption is rolled for every damage type, explosions included.
			if (Roll(attributes.AbsorptionChance)) {
				OnDamageAbsorbed();
				return false;
			}
			if (Roll(damage.ignoreArmorChance) == false) {
				// Armor is a percent cut for the damage's element: 50 damage against 20 armor
				// leaves 40.
				damage.amount = damage.amount * (100 - attributes.GetArmor(damage.damageElementType)) / 100;
			}
		}
		if (unkillable) {
			// With health 10, a 25 damage hit becomes 9 and leaves 1. With health already below 1,
			// the hit becomes 0.
			damage.amount = fint.Max(fint.Min(damage.amount, health - 1), 0);
		}

		// The event carries the amount after armor and the cap.
		AvatarEvent avatarEvent = new AvatarEvent();
		avatarEvent.type = AvatarEventType.Attacked;
		avatarEvent.attacker = damager;
		avatarEvent.damage = damage;
		events.Enqueue(avatarEvent);

		// Skills are told only about hits that come from avatars.
		Avatar attacker = damager as Avatar;
		if (attacker != null) {
			foreach (Skill skill in skills) {
				skill.AvatarHit(damage, attacker);
			}
		}

		// Hit effects apply only to damage that got through. Each goes through its method's own
		// checks, such as canBeDisabled.
		switch (damage.hitType) {
			case HitType.Knockdown:
				KnockDown(HIT_KNOCKDOWN_TIME);
				break;
			case HitType.Stunned:
				Stun(HIT_STUN_TIME);
				break;
			case HitType.Slowdown:
				Slowdown(HIT_SLOWDOWN_TIME);
				break;
			case HitType.Toss:
				// Throws the avatar two units along the hit direction: from (0,0), a direction of
				// (3,4) gives (1.2,1.6).
				Toss(Position + damageDirection.normalized * HIT_TOSS_DISTANCE, TossType.Floor, HIT_KNOCKDOWN_TIME);
				break;
		}
		return true;
	}

	/// <summary>
	/// Draws only for a chance above zero, in percent.
	/// </summary>
	public bool Roll(fint chance)
	{
		return chance > 0 && random.Range(0, 99) < chance;
	}

	/// <summary>
	/// Activates the avatar's active skill, when it has one and it can be activated.
	/// </summary>
	public bool ActivateSkill()
	{
		return activeSkill != null && activeSkill.Activate();
	}

	public void ForceTarget(WorldObject target)
	{
		// Writes the target straight into the blackboard that the tree reads.
		behaviorTree.blackboard.target = target;
	}

	public void AddDynamicAttributeModifiers(AttributeModifiers attributeModifiers)
	{
		// Remove drops only the first matching reference, so a set added twice must be removed
		// twice.
		this.attributeModifiers.Add(attributeModifiers);
		UpdateAttributes();
	}

	public void RemoveDynamicAttributeModifiers(AttributeModifiers attributeModifiers)
	{
		this.attributeModifiers.Remove(attributeModifiers);
		UpdateAttributes();
	}

	/// <summary>
	/// Health uses AvatarAttributes.Compute with baseMaxHealth as its base: 100 with +20 absolute
	/// and +10 percent gives 132 before clamping. Health is then capped to the new maximum but
	/// never raised.
	/// </summary>
	void UpdateAttributes()
	{
		attributes.Update(attributeModifiers);
		maxHealth = AvatarAttributes.Compute(attributeModifiers, AttributeDefinitions.HEALTH, baseMaxHealth);
		health = fint.Min(health, maxHealth);
	}

	public void SetAvatarListener(AvatarListener avatarListener)
	{
		this.avatarListener = avatarListener;
	}

	/// <summary>
	/// Each disabler replaces its timer rather than adding to it. Only knockdown is scaled by an
	/// attribute: time 1 with a multiplier of 1.5 gives 1.5 seconds.
	/// </summary>
	public void KnockDown(fint time)
	{
		if (canBeDisabled) {
			knockDownTime = time * attributes.KnockdownTimeMultiplier;
			pathWalker.Stop();
		}
	}

	public void Stun(fint time)
	{
		if (canBeDisabled) {
			stunnedTime = time;
			pathWalker.Stop();
			if (avatarListener != null) {
				avatarListener.OnStunned(time);
			}
		}
	}

	public void Slowdown(fint time)
	{
		// slowDownTime must be set before UpdateAttributes, since AvatarAttributes reads
		// IsSlowedDown to halve the speed.
		if (canBeDisabled && Roll(attributes.ResistSlowdownChance) == false) {
			slowDownTime = time;
			UpdateAttributes();
			if (avatarListener != null) {
				avatarListener.OnSlowStateChange(true, time);
			}
		}
	}

	/// <summary>
	/// Also needs the entry to allow tossing. The target is only stored here and read back through
	/// TossedToPosition.
	/// </summary>
	public void Toss(FVector2 toPosition, TossType tossType, fint knockdownTime)
	{
		if (canBeDisabled && avatarEntry.CanBeTossed) {
			tossed = true;
			tossedToPosition = toPosition;
			this.tossType = tossType;
			tossedKnockdownTime = knockdownTime;
			pathWalker.Stop();
		}
	}

	public void Confuse(fint confusionTime)
	{
		if (canBeDisabled) {
			this.confusionTime = confusionTime;
		}
	}

	public void Scare(WorldObject source, fint scareTime, bool triggerStateChange = true)
	{
		// Needs the entry to allow fear and a failed fear resist. When triggerStateChange is
		// false, the current walk is kept.
		if (canBeDisabled && avatarEntry.CanBeScared && Roll(attributes.ResistFearChance) == false) {
			scareSource = source;
			this.scareTime = scareTime;
			if (triggerStateChange) {
				pathWalker.Stop();
			}
		}
	}

	/// <summary>
	/// Resets the toss flags and the height offset together, so the avatar is grounded again.
	/// </summary>
	public void TossEnded()
	{
		tossed = false;
		tossedWaitingOnFloor = false;
		verticalPositionOffset = 0;
	}

	public void TossWaitingOnFloor()
	{
		tossedWaitingOnFloor = true;
	}

	public void Jump(FVector2 toPosition, JumpType jumpType, WorldObject lookingAtTarget)
	{
		jumping = true;
		jumpingToPosition = toPosition;
		this.jumpType = jumpType;
		jumpLookingAtTarget = lookingAtTarget;
	}

	public void JumpEnded()
	{
		jumping = false;
		jumpLookingAtTarget = null;
	}

	public void StartBlocking()
	{
		blocking = true;
	}

	public void StopBlocking()
	{
		blocking = false;
	}

	protected override void OnDamageDeflected(DamageInfo damage, WorldObject damager)
	{
		if (avatarListener != null) {
			avatarListener.OnDamageDeflected(damage, damager);
		}
	}

	/// <summary>
	/// A new hit replaces any running burn: rate, element, duration and source are overwritten, and
	/// the first step is due one IGNITE_STEP_TIME from now.
	/// </summary>
	protected virtual void OnElementalDamageHit(fint damagePerSecond, DamageElementType damageElementType, fint damageDuration, Avatar damager)
	{
		elementalDamage = true;
		elementalDamagePerSecond = damagePerSecond;
		elementalDamageElementType = damageElementType;
		elementalDamageTime = damageDuration;
		elementalDamageNextDamageTime = simulation.fixedTime + IGNITE_STEP_TIME;
		elementalDamageByAvatar = damager;
		if (avatarListener != null) {
			avatarListener.OnElementalDamageStateChange(true, damageElementType);
		}
	}

	public void StartElementalDamage(fint damagePerSecond, DamageElementType damageElementType, fint damageDuration, Avatar damager)
	{
		// Only poison can be resisted; a resisted poison leaves any running burn untouched.
		if (damageElementType == DamageElementType.Poison && Roll(attributes.ResistPoisonChance)) {
			if (avatarListener != null) {
				avatarListener.OnElementalDamageResisted(damageElementType);
			}
			return;
		}
		OnElementalDamageHit(damagePerSecond, damageElementType, damageDuration, damager);
	}
    
	public void StopElementalDamage()
	{
		elementalDamage = false;
		if (avatarListener != null) {
			avatarListener.OnElementalDamageStateChange(false, elementalDamageElementType);
		}
	}

	public void Freeze(fint duration, Avatar damager)
	{
		if (canBeDisabled && Roll(attributes.ResistFreezeChance) == false) {
			frozen = true;
			frozenTime = duration;
			pathWalker.Stop();
			if (avatarListener != null) {
				avatarListener.OnFrozenStateChange(true, duration);
			}
		}
	}

	public void SetVerticalPositionOffset(fint verticalPositionOffset)
	{
		this.verticalPositionOffset = verticalPositionOffset;
	}

	public void OnCollisionHit(WorldTransform other)
	{
		Avatar otherAvatar = other.Entity.FindComponent<Avatar>();
		// Only living avatars of another team count as an enemy collision.
		if (otherAvatar != null && otherAvatar.team != team && otherAvatar.IsAlive) {
			AvatarEvent avatarEvent = new AvatarEvent();
			avatarEvent.type = AvatarEventType.CollisionWithEnemy;
			avatarEvent.collisionWithEnemy = otherAvatar;
			events.Enqueue(avatarEvent);
			foreach (Skill skill in skills) {
				skill.AvatarCollision(otherAvatar);
			}
		}
	}

	public void SetActiveWeaponParameters(WeaponEntry parameters)
	{
		activeWeapon.SetActiveParameters(parameters);
	}

	public void SetActiveWeapon(Weapon weapon)
	{
		activeWeapon = weapon;
	}

	public void FollowBattleDirector(BattleDirector battleDirector)
	{
		followingBattleDirector = battleDirector;
	}

	/// <summary>
	/// Resets every timer and recomputes stats so slowdown's speed penalty is removed. Toss, jump
	/// and elemental damage are left running; Spawn and OnKilled stop the burn themselves.
	/// </summary>
	public void CancelDisablers()
	{
		confusionTime = 0;
		scareTime = 0;
		scareSource = null;
		knockDownTime = 0;
		slowDownTime = 0;
		stunnedTime = 0;
		frozen = false;
		frozenTime = 0;
		UpdateAttributes();
	}

	public void SetUnkillable(bool unkillable)
	{
		this.unkillable = unkillable;
	}

	public void SetDisableAttacks(bool disable)
	{
		disableAttacks = disable;
	}

	public void SetInvalidTarget(bool invalid)
	{
		invalidTarget = invalid;
	}

	/// <summary>
	/// Resets per-life state for a new life. Modifiers, buffs, debuffs and killedEnemies are kept.
	/// </summary>
	public void Spawn()
	{
		CancelDisablers();
		if (elementalDamage) {
			StopElementalDamage();
		}
		tossed = false;
		tossedWaitingOnFloor = false;
		jumping = false;
		blocking = false;
		deathType = AvatarDeathType.Normal;
		killerWorldObject = null;
		aliveTime = 0;
		stamina = MAX_STAMINA;
		health = maxHealth;
		events.Clear();
	}

	public void AddBuff(AttributeModifiers buff)
	{
		buffs.Add(buff);
		UpdateBuffs();
	}

	public void RemoveBuff(AttributeModifiers buff)
	{
		buffs.Remove(buff);
		UpdateBuffs();
	}

	public void AddDebuff(AttributeModifiers debuff)
	{
		debuffs.Add(debuff);
		UpdateBuffs();
	}

	public void RemoveDebuff(AttributeModifiers debuff)
	{
		debuffs.Remove(debuff);
		UpdateBuffs();
	}

	/// <summary>
	/// Flattens every buff and debuff set into one array, buffs first, and recomputes stats.
	/// ToArray copies, so the shared static lists can be reused by the next call without changing
	/// this avatar's modifiers.
	/// </summary>
	void UpdateBuffs()
	{
		if (tmpBuffs == null) {
			tmpBuffs = new List<AttributeModifier>();
		}
		tmpBuffs.Clear();
		tmpDebuffs.Clear();
		tmpBuffsAndDebuffs.Clear();
		foreach (AttributeModifiers buff in buffs) {
			tmpBuffs.AddRange(buff.Modifiers);
		}
		foreach (AttributeModifiers debuff in debuffs) {
			tmpDebuffs.AddRange(debuff.Modifiers);
		}
		tmpBuffsAndDebuffs.AddRange(tmpBuffs);
		tmpBuffsAndDebuffs.AddRange(tmpDebuffs);
		buffsAndDebuffs.Modifiers = tmpBuffsAndDebuffs.ToArray();
		UpdateAttributes();
		// The listener gets buffs and debuffs as separate arrays.
		if (avatarListener != null) {
			avatarListener.OnBuffDebuffChange(tmpBuffs.ToArray(), tmpDebuffs.ToArray());
		}
	}

	public void SetCanWalk(bool canWalk)
	{
		this.canWalk = canWalk;
	}

	public void SetCanBeResurrected(bool canBeResurrected)
	{
		this.canBeResurrected = canBeResurrected;
	}

	public void SetCanUseSkillShot(bool canUseSkillShot)
	{
		this.canUseSkillShot = canUseSkillShot;
	}

	public void SetCanBeDisabled(bool canBeDisabled)
	{
		this.canBeDisabled = canBeDisabled;
	}

	public void OnDamageAbsorbed()
	{
		if (avatarListener != null) {
			avatarListener.OnDamageAbsorbed();
		}
	}

	public void SetHealthPercent(fint percent)
	{
		// Percent of the current maximum: 30 of 200 gives 60.
		health = maxHealth * percent / 100;
	}

	protected SndIdGame soundId;

	public SndIdGame SoundId
	{
		get { return soundId; }
	}

	public void SetSoundId(SndIdGame soundId) { this.soundId = soundId; }

	public void SetSoundId(AvatarSoundType soundType) { }

	public AvatarEntry AvatarEntry
	{
		get { return avatarEntry; }
	}

	public AvatarViewEntry AvatarViewEntry
	{
		get { return avatarViewEntry; }
	}

	public AvatarLevelEntry AvatarLevelEntry
	{
		get { return avatarLevelEntry; }
	}

	public AvatarViewProps AvatarWorldMapViewProps { get; set; }

	public IntVector2 Size { get; protected set; }

	public int Id { get { return id; } }
	public int KilledEnemies { get { return killedEnemies; } }
	public AvatarTeam Team { get { return team; } }
	public AvatarAttributes Attributes { get { return attributes; } }
	public Weapon ActiveWeapon { get { return activeWeapon; } }
	public fint Stamina { get { return stamina; } }
	/// <summary>
	/// A living avatar can be excluded from targeting with SetInvalidTarget.
	/// </summary>
	public bool IsValidTarget { get { return IsAlive && invalidTarget == false; } }
	public bool IsStunned { get { return stunnedTime > 0; } }
	public bool IsKnockedDown { get { return knockDownTime > 0; } }
	public bool IsSlowedDown { get { return slowDownTime > 0; } }
	public bool IsFrozen { get { return frozen; } }
	public bool IsTossed { get { return tossed; } }

	/// <summary>
	/// A stunned, knocked-down, frozen or tossed avatar can neither walk nor attack.
	/// </summary>
	public bool IsDisabled { get { return IsStunned || IsKnockedDown || frozen || tossed; } }
	/// <summary>
	/// Also blocked by SetDisableAttacks; confusion and fear do not block it.
	/// </summary>
	public bool CanAttack { get { return IsAlive && IsDisabled == false && disableAttacks == false; } }
	public bool CanWalk { get { return IsAlive && IsDisabled == false && canWalk; } }

	public Weapon DefaultWeapon { get { return weaponDefault; } }
	public Skill ActiveSkill { get { return activeSkill; } }
	public bool CanBeResurrected { get { return canBeResurrected; } }
	public Weapon MeleeWeapon { get { return weaponMelee; } }
	public bool IsConfused { get { return confusionTime > 0; } }
	public bool IsScared { get { return scareSource != null; } }
	public WorldObject ScareSource { get { return scareSource; } }
	public FVector2 TossedToPosition { get { return tossedToPosition; } }
	public TossType TossType { get { return tossType; } }
	public fint TossedKnockdownTime { get { return tossedKnockdownTime; } }
	public bool IsJumping { get { return jumping; } }
	public JumpType JumpType { get { return jumpType; } }
	public FVector2 JumpingToPosition { get { return jumpingToPosition; } }
	public WorldObject JumpLookingAtTarget { get { return jumpLookingAtTarget; } }
	public fint HitDelayTime { get { return hitDelayTime; } }
	public bool IsResurrection { get { return isResurrection; } }
	public AvatarDeathType DeathType { get { return deathType; } }
	public BattleDirector FollowingBattleDirector { get { return followingBattleDirector; } }

	public void LookAt(FVector2 position)
	{
		worldTransform.LookAt(position.x, position.y);
	}
}
