using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// A combatant in the deterministic simulation; fint and DeterministicRandom keep its state
/// reproducible from the same inputs.
/// </summary>
public class Avatar : WorldObject, WorldTransformListener
{
    /// <summary>
    /// Action scores are meant to lie between 0 and 1000 inclusive.
    /// </summary>
    public static readonly fint MIN_ACTION_SCORE = 0;    
    public static readonly fint MAX_ACTION_SCORE = 1000;
    /// <summary>
    /// Static scratch lists are shared by every avatar, so they must be cleared before each use and
    /// never kept between calls.
    /// </summary>
    private static List<AttributeModifier> tmpBuffs = null;

    /// <summary>
    /// Burn damage is applied in 250 ms steps rather than every frame; for example, a 2 s burn
    /// gives 8 steps.
    /// </summary>
    private static fint IGNITE_STEP_TIME = fint.FromMilliseconds(250);
    

	int id;
	AvatarEntry avatarEntry = null;
	AvatarLevelEntry avatarLevelEntry = null;
	AvatarViewEntry avatarViewEntry = null;
	
	protected HeroQuality avatarQuality;
	protected int avatarNumber;
	protected fint rotationSpeed;
	protected fint baseMaxHealth;
	protected fint aliveTime;

	/// <summary>
	/// Several modifier sets at once; AttributeAvatarAttributes.Update takes this list to rebuild
	/// the stats.
	/// </summary>
	protected List<AttributeModifiers> attributeModifiers = new List<AttributeModifiers>();

	protected int team;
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
	
	protected fint confusionTime;
	protected WorldObject scareSource;
	protected fint scareTime;
	protected fint knockDownTime;
	protected fint slowDownTime;
	protected fint stunnedTime;

	/// <summary>
	/// Frozen has its own flag as well as a timer, so the state does not depend on the timer value
	/// alone.
	/// </summary>
	protected bool frozen = false;
	protected fint frozenTime;

	protected fint hitDelayTime;
	protected fint idleTime;

	protected fint stamina;

	protected AvatarEndPosition endPosition = null;

	protected BattleDirector followingBattleDirector = null;

	/// <summary>
	/// Toss state: the target position, the knockdown after landing and the vertical offset all
	/// belong to one toss.
	/// </summary>
	protected bool tossed = false;
	protected FVector2 tossedToPosition;
	protected TossType tossType;
	protected fint verticalPositionOffset;
	protected fint tossedKnockdownTime;
	protected fint verticalSpeed;
	/// <summary>
	/// Set while a tossed avatar lies on the floor after landing.
	/// </summary>
	protected bool tossedWaitingOnFloor = false;

	protected bool jumping = false;
	protected JumpType jumpType;
	protected FVector2 jumpingToPosition;
	protected WorldObject jumpLookingAtTarget = null;

	protected bool blocking;

	/// <summary>
	/// Burn or other elemental state; the next-damage time steps forward by the ignite interval.
	/// </summary>
	protected bool elementalDamage;
	protected fint elementalDamagePerSecond;
	protected DamageElementType elementalDamageElementType;
	protected fint elementalDamageTime;
	protected fint elementalDamageNextDamageTime;
	protected Avatar elementalDamageByAvatar;	

	protected WorldObject killerWorldObject;
	protected DamageInfo killerDamage;
	protected AvatarDeathType deathType;

	protected int killedEnemies;

	/// <summary>
	/// Unkillable, disableAttacks and invalidTarget are switched by the matching Set methods below.
	/// </summary>
	protected bool unkillable;
	protected bool disableAttacks;
	protected bool invalidTarget = false;

	protected fint spawningTime;

	protected AvatarAttributes attributes = null;

	protected bool canWalk = true;
	protected bool canBeDisabled = true;
	protected bool canUseSkillShot = true;
	protected bool canBeResurrected = true;
	protected bool isResurrection;

	/// <summary>
	/// Buffs and debuffs are kept in separate lists and merged into this one set.
	/// </summary>
	AttributeModifiers buffsAndDebufss = new AttributeModifiers();
	List<AttributeModifiers> buffs = new List<AttributeModifiers>();
	List<AttributeModifiers> debuffs = new List<AttributeModifiers>();

	static List<AttributeModifier> tmpDebuffs = new List<AttributeModifier>();
	static List<AttributeModifier> tmpBuffsAndDebuffs = new List<AttributeModifier>();

	/// <summary>
	/// A static dictionary, so all avatars share it.
	/// </summary>
	static Dictionary<string, int> hm = new Dictionary<string, int>();

    protected override void OnInitDependencies() { }
		

    protected override void OnInit(object parameters) { }

    protected override void OnUpdate() { }

	private void UpdateStamina() { }

    protected override void OnTargetHit(DamageInfo finalDamage, WorldObject receiver) { }
        

    protected override void OnKilled(DamageInfo damage, WorldObject killer) { }

	public void OnWeaponPrepared() { }

	public void OnWeaponAttacked(AttackInfo attackInfo, DamageInfo damage) { }

	protected void SetDeathType(AvatarDeathType deathType, DamageInfo damage, WorldObject killer) { }

    protected override void OnDodge(DamageInfo damage, WorldObject damager) { }

	public void ForceTarget(WorldObject target) { }

	public void AddDynamicAttributeModifiers(AttributeModifiers attributeModifiers) { }

	public void RemoveDynamicAttributeModifiers(AttributeModifiers attributeModifiers) { }

	void UpdateAttributes() { }

	public void SetAvatarListener(AvatarListener avatarListener) { }

	/// <summary>
	/// Each disabler takes a duration in fixed-point time.
	/// </summary>
	public void KnockDown(fint time) { }

	public void Stun(fint time) { }

	public void Slowdown(fint time) { }

	public void Toss(FVector2 toPosition, TossType tossType, fint knockdownTime) { }

	public void Confuse(fint confusionTime) { }

	/// <summary>
	/// By default the scare also changes state; pass false to only record the source and time.
	/// </summary>
	public void Scare(WorldObject source, fint scareTime, bool triggerStateChange = true) { }

	public void TossEnded() { }

	public void TossWaitingOnFloor() { }

	public void Jump(FVector2 toPosition, JumpType jumpType, WorldObject lookingAtTarget) { }

	public void JumpEnded() { }

	public void StartBlocking() {  }

	public void StopBlocking() { }

	protected override void OnDamageDeflected(DamageInfo damage, WorldObject damager) { }

	protected virtual void OnElementalDamageHit(fint damagePerSecond, DamageElementType damageElementType, fint damageDuration, Avatar damager) { }

	public void StartElementalDamage(fint damagePerSecond, DamageElementType damageElementType, fint damageDuration, Avatar damager) { }
    
	public void StopElementalDamage() { }

	public void Freeze(fint duration, Avatar damager) { }

	public void SetVerticalPositionOffset(fint verticalPositionOffset) { }

	public void OnCollisionHit(WorldTransform other) { }

	public void SetActiveWeaponParameters(WeaponEntry parameters) { }

	public void SetActiveWeapon(Weapon weapon) { }

	public void FollowBatttleDirector(BattleDirector battleDirector) { }

	/// <summary>
	/// Ends every active disabler at once.
	/// </summary>
	public void CancelDisablers() { }

	public void SetUnkillable(bool unkillable) { }

	public void SetDisableAttacks(bool disable) { }

	public void SetInvalidTarget(bool invalid) { }

	public void Spawn() { }

	public void AddBuff(AttributeModifiers buff) { }

	public void RemoveBuff(AttributeModifiers buff) { }

	public void AddDebuff(AttributeModifiers debuff) { }

	public void RemoveDebuff(AttributeModifiers debuff) { }

	void UpdateBuffs() { }

	public void SetCanWalk(bool canWalk) { }

	public void SetCanBeResurrected(bool canBeResurrected) { }

	public void SetCanUseSkillShot(bool canUseSkillShot) { }

	public void SetCanBeDisabled(bool canBeDisabled) { }

	public void OnDamageAbsorbed() { }

	/// <summary>
	/// Takes a percent value in fint.
	/// </summary>
	public void SetHealthPercent(fint percent) { }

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

	public AvatarViewProps AvatarWorldMapViewProps { get; set; }

	public IntVector2 Size { get; protected set; }

	public FVector2 Position
	{
		get { return worldTransform.position; }
		set { worldTransform.position = value; }
	}
}
