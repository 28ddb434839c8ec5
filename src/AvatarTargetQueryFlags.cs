/*
 * Combinable flags that narrow an avatar target query; None is zero.
 */
using System;

[Flags]
public enum AvatarTargetQueryFlags
{
    None = 0,
    InRange = 1 << 0,
    AttackDirectly = 1 << 1,
}
