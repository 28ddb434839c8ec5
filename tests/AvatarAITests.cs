/*
 * Drives a small deterministic simulation with no view to check avatar behaviour: walking into
 * range and attacking until the target dies, waiting out a stun, fleeing while scared, and attack
 * pacing under a shared battle director. Create builds a template of managers on a 40 by 10 world,
 * then calls Init, sets the random seed and calls Init again. Spawn fills avatar parameters
 * through the reflective Entry helper and places the avatar at height 2, and Step advances whole
 * updates until the given seconds have passed. Each test builds its own simulation, so no state
 * carries between tests.
 */
using DeterministicSimulation;
using Xunit;

public class AvatarAITests
{
    /// <summary>
    /// Takes alternating property names and values and sets each pair by reflection. Reflection
    /// applies no conversion operators, so each value must already have the property's type, which
    /// is why callers cast to fint. An unknown name gives a null property and throws, and an odd
    /// count of values throws on the missing last value.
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

    static Simulation Create(bool battleDirector)
    {
        SimulationTemplate template = new SimulationTemplate();
        WorldParameters world = new WorldParameters();
        world.size = new IntVector2(40, 10);
        template.AddComponentManager<World>(world);
        template.AddComponentManager<DeterministicRandom>(new DeterministicRandomParameters());
        template.AddComponentManager<AvatarsManager>();
        template.AddComponentManager<SimulationBehaviorManager>();
        template.AddComponentManager<WorldPathFinder>();
        if (battleDirector)
        {
            template.AddComponentManager<BattleDirectorManager>();
        }

        Simulation simulation = new Simulation();
        simulation.Init(template, null);
        // The fixed seed 3 is set between the two Init calls, so every run of these tests sees the
        // same random draws.
        simulation.SetRandomSeed(3);
        simulation.Init();
        return simulation;
    }

    // A melee avatar with 100 health, hitting for 10 at the given rate within 1.5 m.
    static Avatar Spawn(Simulation simulation, AvatarTeam team, fint x, fint rate)
    {
        // Every avatar gets the same melee weapon, and only team, position and rate differ between
        // calls.
        AvatarParameters parameters = new AvatarParameters();
        parameters.team = team;
        parameters.avatarEntry = Entry<AvatarEntry>("Health", (fint)100, "CanBeScared", true);
        parameters.attributeModifiers = new AttributeModifiers("");
        parameters.weaponEntry = Entry<WeaponEntry>("WeaponType", WeaponType.Melee, "DamageType", DamageType.Melee,
            "DamageAtMinRange", (fint)10, "DamageAtMaxRange", (fint)10);
        parameters.weaponLevelEntry = Entry<WeaponLevelEntry>("Rate", rate, "Range", (fint)1.5);

        Avatar avatar = simulation.AddEntityImmediately<Avatar>(parameters, true);
        avatar.Position = new FVector2(x, 2);
        return avatar;
    }

    static Avatar SpawnDummy(Simulation simulation, fint x)
    {
        // Rate 1 never takes effect because attacks are disabled. With walking also off, the
        // dummy's x stays where it was placed, which the first test checks.
        Avatar dummy = Spawn(simulation, AvatarTeam.Enemy, x, 1);
        dummy.SetCanWalk(false);
        dummy.SetDisableAttacks(true);
        return dummy;
    }

    static void Step(Simulation simulation, fint seconds)
    {
        // deltaTime is used here as updates per second. If it were 20, each update would add 0.05
        // s and Step(3) would run 60 updates. A span that is not a whole number of updates rounds
        // up to the next update.
        for (fint time = 0; time < seconds; time += fint.One / simulation.deltaTime)
        {
            simulation.Update();
        }
    }

    [Fact]
    public void AvatarWalksToEnemyOutOfRangeAndAttacksItUntilItDies()
    {
        Simulation simulation = Create(false);
        Avatar avatar = Spawn(simulation, AvatarTeam.Player, 2, 2);
        Avatar enemy = SpawnDummy(simulation, 12);

        // The dummy at x 12 is ten metres away and out of the 1.5 m range, so after 3 s the avatar
        // is still walking and has not hit yet.
        Step(simulation, 3);
        Assert.True(avatar.pathWalker.Walking);
        Assert.Equal((fint)100, enemy.Health);

        // Ten hits of 10 take the dummy's 100 health. At rate 2 that is about five seconds once in
        // range, well inside the 12 further seconds.
        Step(simulation, 12);
        Assert.False(enemy.IsAlive);
        Assert.True(avatar.ActiveWeapon.IsInRange(enemy));
        Assert.Equal((fint)12, enemy.Position.x);
    }

    [Fact]
    public void StunnedAvatarWaitsThenAttacksAgain()
    {
        Simulation simulation = Create(false);
        Avatar avatar = Spawn(simulation, AvatarTeam.Player, 2, 2);
        Avatar enemy = SpawnDummy(simulation, 3);

        // At x 3 the dummy is already within 1.5 m, so hits start without walking.
        Step(simulation, 3);
        fint health = enemy.Health;
        Assert.True(health < 100);

        // For 2.4 s after a 2 s stun no hit lands, and by 3 s one has. The first hit after the
        // stun therefore falls in that last 0.6 s.
        avatar.Stun(2);
        Step(simulation, 2.4f);
        Assert.Equal(health, enemy.Health);
        Step(simulation, 0.6f);
        Assert.True(enemy.Health < health);
    }

    [Fact]
    public void ScaredAvatarWalksAwayFromItsSourceUntilTheScareEnds()
    {
        Simulation simulation = Create(false);
        Avatar avatar = Spawn(simulation, AvatarTeam.Player, 6, 2);
        Avatar enemy = SpawnDummy(simulation, 14);

        Step(simulation, 3);
        fint x = avatar.Position.x;
        Assert.True(x > 6);

        // The avatar has walked toward the dummy at x 14. Scared by it for 2 s, it must move more
        // than 2 m back toward lower x within 1.5 s. Once the scare is over, it heads toward the
        // dummy again.
        avatar.Scare(enemy, 2);
        Step(simulation, 1.5f);
        Assert.True(avatar.Position.x < x - 2);

        x = avatar.Position.x;
        Step(simulation, 1.5f);
        Assert.False(avatar.IsScared);
        Assert.True(avatar.Position.x > x);
    }

    [Fact]
    public void PairedMeleeAvatarsAttackOnlyWhenTheirDirectorSays()
    {
        Simulation simulation = Create(true);
        Avatar avatar = Spawn(simulation, AvatarTeam.Player, 2, 10);
        Avatar enemy = Spawn(simulation, AvatarTeam.Enemy, 3, 10);

        Step(simulation, 3);
        // After 3 s the two adjacent melee avatars follow one and the same director.
        Assert.NotNull(avatar.FollowingBattleDirector);
        Assert.Same(avatar.FollowingBattleDirector, enemy.FollowingBattleDirector);

        // Each attacks at most once every 1.75 s instead of ten times a second.
        fint health = avatar.Health + enemy.Health;
        // Four seconds at one attack per 1.75 s allow at most three hits each, at 0, 1.75 and 3.5
        // s. That is 30 damage per side and 60 in all. Unpaced, rate 10 would cost far more.
        Step(simulation, 4);
        fint lost = health - avatar.Health - enemy.Health;
        Assert.True(lost > 0 && lost <= 60);
    }
}
