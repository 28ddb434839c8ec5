/*
 * Combat tests build a small deterministic simulation and drive avatars through it directly.
 * Create assembles the world and its managers with a fixed seed. Spawn places an avatar on the row
 * y = 5 with reflection-built stats and weapon. Step advances the simulation by a span of seconds.
 * A test calls Create before Spawn and Step. Spawned avatars have their own attacks turned off, so
 * any damage comes only from calls the test makes.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Builds a T by setting public properties from alternating name and value arguments, so
    /// entries can be made without their constructors. Each value must already have the property's
    /// exact type, which is why callers cast literals to fint. An unknown name makes GetProperty
    /// return null and the SetValue call throw, and an odd count throws on the missing last value.
    /// </summary>
    static T Entry<T>(params object[] values) where T : new()
    {
        T entry = new T();
        for (int i = 0; i < values.Length; i += 2)
        {
            typeof(T).GetProperty((string)values[i]).SetValue(entry, values[i + 1]);
        }
        return entry;
    }

    internal static Simulation Create()
    {
        SimulationTemplate template = new SimulationTemplate();
        WorldParameters world = new WorldParameters();
        world.size = new IntVector2(40, 40);
        template.AddComponentManager<World>(world);
        template.AddComponentManager<DeterministicRandom>(new DeterministicRandomParameters());
        template.AddComponentManager<AvatarsManager>();
        template.AddComponentManager<SimulationBehaviorManager>();
        template.AddComponentManager<WorldPathFinder>();

        // The template is given first, seed 5 is set, and only then does the no-argument Init run,
        // so every run starts the random manager from the same seed and the dodge rolls below
        // repeat.
        Simulation simulation = new Simulation();
        simulation.Init(template, null);
        simulation.SetRandomSeed(5);
        simulation.Init();
        return simulation;
    }

    internal static Avatar Spawn(Simulation simulation, AvatarTeam team, fint x, fint armor, string mods, ProjectileEntry projectile = null, SkillEntry skill = null)
    {
        AvatarParameters parameters = new AvatarParameters();
        parameters.team = team;
        // Every avatar starts with 100 health; armor comes from the caller, and mods is parsed
        // into AttributeModifiers like the strings in the first test.
        parameters.avatarEntry = Entry<AvatarEntry>("Health", (fint)100, "Armor", armor);
        parameters.attributeModifiers = new AttributeModifiers(mods);
        // No projectile means a melee weapon with melee damage, while a projectile switches to a
        // rifle with ranged damage. Damage is 10 at both min and max range, so the distance
        // between avatars never changes a hit's amount.
        parameters.weaponEntry = Entry<WeaponEntry>("WeaponType", projectile == null ? WeaponType.Melee : WeaponType.Rifle,
            "DamageType", projectile == null ? DamageType.Melee : DamageType.Ranged,
            "DamageAtMinRange", (fint)10, "DamageAtMaxRange", (fint)10);
        parameters.weaponLevelEntry = Entry<WeaponLevelEntry>("Rate", (fint)1, "Range", (fint)8);
        parameters.weaponLevelEntry.Projectile = projectile;
        parameters.activeSkill = skill;

        Avatar avatar = simulation.AddEntityImmediately<Avatar>(parameters, true);
        avatar.Position = new FVector2(x, 5);
        // Turns off automatic attacks so updates in Step never add hits the test didn't make; a
        // test that needs the weapon switches it back on.
        avatar.SetDisableAttacks(true);
        return avatar;
    }

    internal static void Step(Simulation simulation, fint seconds)
    {
        // Each Update counts as fint.One / simulation.deltaTime seconds, and the loop runs while
        // the counted time is below seconds. A span that isn't a whole number of steps therefore
        // gets one more Update.
        for (fint time = 0; time < seconds; time += fint.One / simulation.deltaTime)
        {
            simulation.Update();
        }
    }

    [Fact]
    public void ModifierStringFoldsIntoAttributesWithinLimits()
    {
        // The second argument marks the parsed modifiers hidden; Modifiers[1] is the "dod:50%"
        // entry, read in percent mode.
        AttributeModifiers modifiers = new AttributeModifiers("dod:30, dod:50%, arm:150, cdm:10, cdm:100%, spd:1, hlt:10%", true);
        Assert.True(modifiers.Modifiers[1].hidden);
        Assert.Equal(AttributeModifierMode.Percent, modifiers.Modifiers[1].mode);

        List<AttributeModifiers> list = new List<AttributeModifiers> { modifiers, new AttributeModifiers("dod:-5") };
        AvatarAttributes attributes = new AvatarAttributes(null);
        // Worked dodge: the flat parts add, 30 + (-5) = 25, and the 50% raises that to 37.5.
        // Armour 150 is held to 100 and applies to Normal only, leaving Fire at 0. Crit damage is
        // 10, doubled by 100% to 20.
        attributes.Update(list);
        Assert.Equal((fint)37.5, attributes.DodgeChance);
        Assert.Equal((fint)100, attributes.GetArmor(DamageElementType.Normal));
        Assert.Equal((fint)0, attributes.GetArmor(DamageElementType.Fire));
        Assert.Equal((fint)20, attributes.CriticalDamageChance);
        Assert.Equal((fint)3, attributes.WalkSpeed);
        Assert.Equal((fint)100, attributes.HitChance);
        // hlt:10% applied to a base of 200 gives 220.
        Assert.Equal((fint)220, AvatarAttributes.Compute(list, AttributeDefinitions.HEALTH, 200));
    }

    [Fact]
    public void HitOnArmouredDodgerGivesArmouredDamageOrDodge()
    {
        Simulation simulation = Create();
        Avatar attacker = Spawn(simulation, AvatarTeam.Player, 2, 0, "");
        // Armour 25 cuts each landed 20-point hit to 15, and dod:50 lets some hits be dodged; with
        // seed 5, six hits give both outcomes.
        Avatar target = Spawn(simulation, AvatarTeam.Enemy, 3, 25, "dod:50");
        DamageInfo damage = new DamageInfo();
        damage.amount = 20;
        damage.damageType = DamageType.Melee;

        for (int i = 0; i < 6; i++)
        {
            target.Damage(damage, new FVector2(1, 0), attacker);
        }
        int attacked = 0, dodged = 0;
        // Every hit logs exactly one event, Attacked or Dodged, naming the attacker. The counts
        // therefore add to six, and health falls 15 per landed hit: four landed hits leave 100 -
        // 60 = 40.
        for (int i = 0; i < target.events.Count; i++)
        {
            attacked += target.events[i].type == AvatarEventType.Attacked ? 1 : 0;
            dodged += target.events[i].type == AvatarEventType.Dodged ? 1 : 0;
            Assert.Same(attacker, target.events[i].attacker);
        }
        Assert.Equal(6, attacked + dodged);
        Assert.True(attacked > 0 && dodged > 0);
        Assert.Equal((fint)(100 - 15 * attacked), target.Health);

        // With all defences ignored, 1000 damage kills the target, and health is held at 0 rather
        // than going negative.
        damage.ignoreAllDefenses = true;
        damage.amount = 1000;
        target.Damage(damage, new FVector2(1, 0), attacker);
        Assert.False(target.IsAlive);
        Assert.Equal((fint)0, target.Health);
    }

    [Fact]
    public void StunStopsAvatarActingForItsTime()
    {
        Simulation simulation = Create();
        Avatar avatar = Spawn(simulation, AvatarTeam.Player, 2, 0, "");
        avatar.SetDisableAttacks(false);
        FVector2 goal = new FVector2(15, 5);
        avatar.pathWalker.WalkTo(goal, null);
        Assert.True(avatar.pathWalker.Walking);
        Assert.True(avatar.ActiveWeapon.CanAttack);

        DamageInfo stun = new DamageInfo();
        stun.hitType = HitType.Stunned;
        // A damage carrying only the Stunned hit type, with no attacker, stops the walk in
        // progress and blocks attacks at once.
        avatar.Damage(stun, FVector2.zero, null);
        Assert.False(avatar.pathWalker.Walking);
        Assert.False(avatar.ActiveWeapon.CanAttack);

        // One second in, the stun still refuses a new walk. After 2.1 seconds in all, walking and
        // attacking both return, so the stun's length lies between those two times.
        Step(simulation, 1);
        avatar.pathWalker.WalkTo(goal, null);
        Assert.False(avatar.pathWalker.Walking);

        Step(simulation, 1.1f);
        Assert.True(avatar.ActiveWeapon.CanAttack);
        avatar.pathWalker.WalkTo(goal, null);
        Assert.True(avatar.pathWalker.Walking);
    }

    [Fact]
    public void BurnDamagesInQuarterSecondStepsThroughFireArmour()
    {
        Simulation simulation = Create();
        Avatar avatar = Spawn(simulation, AvatarTeam.Player, 2, 0, "fmo:50");
        // The burn is started directly with no attacker; under fmo:50 it costs 2 health in the
        // first second and 2 more over the next three.
        avatar.StartElementalDamage(4, DamageElementType.Fire, 2, null);

        Step(simulation, 1);
        Assert.Equal((fint)98, avatar.Health);
        Step(simulation, 3);
        Assert.Equal((fint)96, avatar.Health);
    }

    [Fact]
    public void RangedAttackProjectileReachesAndDamagesTarget()
    {
        Simulation simulation = Create();
        ProjectileEntry projectile = Entry<ProjectileEntry>("Speed", (fint)10);
        Avatar attacker = Spawn(simulation, AvatarTeam.Player, 2, 0, "", projectile);
        // The attacker at x = 2 and the target at x = 7 are 5 apart, so a projectile at speed 10
        // needs 0.5 seconds. There is no damage at 0.4, the full 10 by 0.6, and nothing more
        // afterwards, since one shot hits once.
        Avatar target = Spawn(simulation, AvatarTeam.Enemy, 7, 0, "");

        AttackInfo attackInfo;
        DamageInfo damage;
        // GetAttack fills both the attack and the damage for this target, and Attack then fires
        // the projectile; the damage is 10 because the weapon's min and max range damage are
        // equal.
        attacker.ActiveWeapon.GetAttack(target, out attackInfo, out damage);
        attacker.ActiveWeapon.Attack(attackInfo, damage);
        Assert.Equal((fint)10, damage.amount);

        Step(simulation, 0.4f);
        Assert.Equal((fint)100, target.Health);
        Step(simulation, 0.2f);
        Assert.Equal((fint)90, target.Health);
        Step(simulation, 1);
        Assert.Equal((fint)90, target.Health);
    }
}
