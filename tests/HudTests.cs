/*
 * Drives a multiplayer battle through the HUD with simulated touches and frame steps. It checks
 * that touching a hero's portrait button starts that hero's active skill and records exactly one
 * user event for it. It then checks that the pause and resume buttons first freeze the
 * simulation's fixed time and then let it run again.
 */
using System.Linq;
using DeterministicSimulation;
using UnityEngine;
using Xunit;

public class HudTests
{
    [Fact]
    public void SkillButtonTouchActivatesItsHerosSkillAndPauseStopsTheBattleTime()
    {
        MultiplayerBattleData battle = BattleTests.Battle(7);
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        game.StartBattle(battle, GameMode.Multiplayer);
        Control.Wait(2, 0.1f);
        Assert.Equal("HUDnew", GUI3DManager.Instance.TransitionManager.CurrentState);

        Simulation simulation = SimulationView.Instance.BattleSimulation.Simulation;
        Avatar hero = simulation.GetManager<AvatarsManager>().GetAvatar(AvatarTeam.Player, 1);
        // The button at index 1 should belong to the avatar fetched with index 1 above, and the
        // user event's avatar id check below confirms that pairing.
        ActiveSkillButton skillButton = Control.Find("HUDnew/Portraits").GetComponentsInChildren<ActiveSkillButton>()[1];
        Control.Touch(skillButton.gameObject, 0.1f);
        // Casting can begin some frames after the touch, so frames are stepped until it does. The
        // cap of 200 steps (20 seconds at 0.1 s) makes a dead button fail the assertion instead of
        // hanging the test.
        for (int i = 0; i < 200 && !hero.ActiveSkill.IsCasting; i++)
        {
            Control.Step(0.1f);
        }
        Assert.True(hero.ActiveSkill.IsCasting);
        BattleUserEventData userEvent = simulation.GetManager<BattleUserEventsManager>().UserEvents.Single();
        Assert.Equal(hero.Id, userEvent.avatarId);

        Control.Touch(Control.Find("HUDnew/Buttons/Pause"), 0.1f);
        // Fixed time is read only after the pause touch has been handled. A second of waiting must
        // leave it unchanged, while a second after resume must move it forward by more than half a
        // second.
        fint pausedAt = simulation.fixedTime;
        Control.Wait(1, 0.1f);
        Assert.Equal(pausedAt, simulation.fixedTime);
        Control.Touch(Control.Find("HUDnew/Options/Resume"), 0.1f);
        Control.Wait(1, 0.1f);
        Assert.True(simulation.fixedTime > pausedAt + 0.5f);
    }
}
