/*
 * Bit flags for an avatar's animation states, with one bit per state so that several states can be
 * combined with bitwise or.
 */
using System;

[Flags]
public enum AvatarAnimationFlags
{
    /// <summary>
    /// Zero, the value with no state bit set; testing for it with bitwise and always yields zero.
    /// </summary>
    Idle = 0,

    Walking = 1 << 0,
    Covering = 1 << 1,
    Aiming = 1 << 2,
    Attacking = 1 << 3,
    KnockDown = 1 << 4,
    Sprinting = 1 << 5,
    AimingWalking = 1 << 6,
    AttackingWalking = 1 << 7,
    Saluting = 1 << 8,
    Tossed = 1 << 9,
    KnockdownFromTossed = 1 << 10,
    Jump = 1 << 11,
    JumpShort = 1 << 12,
    AttackingCritical = 1 << 13,
    Blocking = 1 << 14,
    Stunned = 1 << 15,
    Dead = 1 << 16,
    Skill = 1 << 17,
    AttackingCombo = 1 << 18,
    SpawnFalling = 1 << 19,
    SpawnEnding = 1 << 20,
    AtEndPosition = 1 << 21,
    Frozen = 1 << 22,
}
