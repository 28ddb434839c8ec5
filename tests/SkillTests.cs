/*
 * Tests skills on a small combat simulation and on the full battle from BattleTests. Cast walks
 * one skill through its cooldown, activation, effect and recovery on a three-avatar line-up. Play
 * runs the battle step by step, optionally taps the first ready player skill, and returns a
 * summary string of end time, winner, final healths and first cast times. The replay facts compare
 * these strings, so any change in a recorded event's time or skill shows up as a different string.
 */
using System;
using System.Collections.Generic;
using DeterministicSimulation;
using Xunit;

public class SkillTests
{
    // A caster of the skill between an ally at half health and an enemy. The skill cools down
    // first, is activated, checked one second on, and can be activated again after its time.
    static Avatar Cast(string skillId, Action<Avatar, Avatar, Avatar> effect)
    {
        UnityEngine.Control.Reset();
        DataCache.Load();
        Simulation simulation = CombatTests.Create();
        Avatar caster = CombatTests.Spawn(simulation, AvatarTeam.Player, 2, 0, "", null, DataCache.MasterListSkills.GetEntry(skillId));
        Avatar ally = CombatTests.Spawn(simulation, AvatarTeam.Player, 1, 0, "");
        Avatar enemy = CombatTests.Spawn(simulation, AvatarTeam.Enemy, 3, 0, "");
        ally.SetHealthPercent(50);
        SkillEntry entry = caster.ActiveSkill.Entry;
        // Right after spawning the skill is still cooling down, so activation fails until
        // CooldownTime has passed.
        Assert.False(caster.ActivateSkill());
        CombatTests.Step(simulation, entry.CooldownTime);

        Assert.True(caster.ActivateSkill());
        CombatTests.Step(simulation, 1);
        effect(caster, ally, enemy);
        // While the skill is running, a second activation is refused.
        Assert.False(caster.ActivateSkill());
        // Waiting its shortest duration plus a full cooldown makes the skill ready again.
        CombatTests.Step(simulation, entry.DurationTimeMin + entry.CooldownTime);
        Assert.True(caster.ActiveSkill.CanActivate);
        return caster;
    }

    [Fact]
    public void ActivatedSkillsChangeTheBattleThenCoolDown()
    {
        // Each check runs one second after activation. stomp leaves the enemy at exactly 85
        // health, heal_party lifts the half-health ally above 50, confusion confuses the enemy,
        // and battle_cry sets the caster's melee multiplier to 1.2.
        Cast("stomp", (caster, ally, enemy) => Assert.Equal((fint)85, enemy.Health));
        Cast("heal_party", (caster, ally, enemy) => Assert.True(ally.Health > 50));
        Cast("confusion", (caster, ally, enemy) => Assert.True(enemy.IsConfused));
        Avatar buffed = Cast("battle_cry", (caster, ally, enemy) => Assert.Equal((fint)1.2, caster.Attributes.MeleeDamageMultiplier));
        // Once Cast has waited out the duration and cooldown, battle_cry's buff is gone and the
        // multiplier is back at 1.
        Assert.Equal(fint.One, buffed.Attributes.MeleeDamageMultiplier);
    }

    // The battle of BattleTests, where only the enemies use their skills on their own; with tap set,
    // the first player's hero skill that can be activated is tapped as soon as it can be activated. Gives the end and
    // the avatars that cast their skill, with the time of their first cast.
    static string Play(BattleUserEventData[] userEvents, bool tap, out BattleUserEventData[] recorded)
    {
        MultiplayerBattleData battle = BattleTests.Battle(7);
        battle.userEvents = userEvents;
        BattleSimulation battleSimulation = BattleTests.Start(battle, null, false, false);
        BattleUserEventsManager userEventsManager = battleSimulation.Simulation.GetManager<BattleUserEventsManager>();
        List<Avatar> avatars = battleSimulation.Simulation.GetManager<AvatarsManager>().Avatars;
        // Keys are team plus avatar id. The sorted order keeps the joined text stable between runs
        // so the strings can be compared.
        SortedDictionary<string, fint> casts = new SortedDictionary<string, fint>();
        while (battleSimulation.EndStats == null)
        {
            Avatar ready = avatars.Find(avatar => avatar.Team == AvatarTeam.Player && avatar.ActiveSkill.CanActivate);
            if (tap && ready != null)
            {
                userEventsManager.ActivateAvatarSkill(ready);
                // tap is cleared after the first tap, so at most one user event is made.
                tap = false;
            }
            battleSimulation.Step();
            foreach (Avatar avatar in avatars)
            {
                // Only the first time at which each avatar is casting is kept.
                if (avatar.ActiveSkill.IsCasting && casts.ContainsKey(avatar.Team + " " + avatar.Id) == false)
                    casts[avatar.Team + " " + avatar.Id] = battleSimulation.Simulation.fixedTime;
            }
        }
        recorded = userEventsManager.UserEvents;
        BattleEndStats stats = battleSimulation.EndStats;
        // string.Join writes each dictionary pair as [key, value], which is what the facts search
        // for with "[Player ".
        return battleSimulation.Simulation.fixedTime + " " + stats.WinningTeam + " " + stats.PlayerStats.FinalHealth + " " + stats.EnemyStats.FinalHealth + " " + string.Join(",", casts);
    }

    [Fact]
    public void RecordedSkillTapReplaysWithTheSameEndStats()
    {
        BattleUserEventData[] recorded;
        string played = Play(null, true, out recorded);
        // Exactly one ActivateSkill event is recorded, and the player avatar it names appears
        // among the casts.
        Assert.Single(recorded);
        Assert.Equal(BattleUserEventType.ActivateSkill, recorded[0].type);
        Assert.Contains("[Player " + recorded[0].avatarId + ",", played);

        BattleUserEventData[] replayed;
        // Feeding the recorded events back without tapping gives an identical summary.
        Assert.Equal(played, Play(recorded, false, out replayed));
    }

    [Fact]
    public void AutomaticActivationCastsSkillsOfItsTeamOnly()
    {
        BattleUserEventData[] recorded;
        string played = Play(null, false, out recorded);
        // Without taps only enemies cast, and nothing is recorded.
        Assert.Contains("[Enemy ", played);
        Assert.DoesNotContain("[Player ", played);
        Assert.Empty(recorded);
    }

    [Fact]
    public void EarlyEventWaitsForTheSkillOnlyWhenItIsTheHerosSkill()
    {
        BattleUserEventData[] recorded;
        Play(null, true, out recorded);
        // Moving the event to time 1, before the skill is ready, still yields a cast for that
        // avatar, so the event waits for its skill.
        recorded[0].time = 1;
        Assert.Contains("[Player " + recorded[0].avatarId + ",", Play(recorded, false, out _));

        // With a skill id other than the hero's, the event never produces a player cast.
        recorded[0].skillId = "stomp_other";
        Assert.DoesNotContain("[Player ", Play(recorded, false, out _));
    }
}
