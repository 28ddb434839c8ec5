using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class BattleUserEventsManagerParameters
{
    public BattleUserEventData[] userEvents;
}

/// <summary>
/// Keeps a copy of the configured user events and can force those that match an avatar's skill.
/// </summary>
public class BattleUserEventsManager : SimulationComponentManager
{
    int lastUserEventIndex = 0;
    List<BattleUserEventData> userEvents;
    AvatarsManager avatarsManager;

    protected override void OnInit(object parameters)
    {
        BattleUserEventsManagerParameters battleUserEventsManagerParameters = (BattleUserEventsManagerParameters) parameters;
        // A null event array becomes an empty list, so the loop in ActivateAvatarSkill never sees
        // null.
        if (battleUserEventsManagerParameters.userEvents != null)
            userEvents = new List<BattleUserEventData>(battleUserEventsManagerParameters.userEvents);              
        else
            userEvents = new List<BattleUserEventData>();
    }

    protected override void OnInitDependencies()
    {
        avatarsManager = simulation.GetManager<AvatarsManager>();

    }

    /// <summary>
    /// Every event with the avatar's skill id is affected, not only the first one that matches.
    /// </summary>
    public void ActivateAvatarSkill(Avatar avatar)
    {
        for (int i = 0; i < userEvents.Count; ++i)
        {
            BattleUserEventData userEvent = userEvents[i];

            if (userEvent.skillId == avatar.AvatarEntry.ActiveSkillId)
            {
                userEvent.forceActivation = true;
                // The activation time is set to 60 * 60 = 3600.
                userEvent.activationTime = 60 * 60; // Hardcode lazy activation;
                userEvents[i] = userEvent;
            }
        }
    }

    /// <summary>
    /// Fires, in their order, the events whose time has come.
    /// </summary>
    protected override void OnUpdate()
    {
        while (lastUserEventIndex < userEvents.Count && userEvents[lastUserEventIndex].time <= simulation.fixedTime)
        {
            BattleUserEventData userEvent = userEvents[lastUserEventIndex++];
            Avatar avatar = avatarsManager.GetAvatar(userEvent.team, userEvent.avatarId);
            if (userEvent.type == BattleUserEventType.ActivateSkill && avatar != null)
                avatar.ActivateSkill();
        }
    }
}
