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

    public BattleUserEventData[] UserEvents { get { return userEvents.ToArray(); } }

    /// <summary>
    /// Every event with the avatar's skill id is affected, not only the first one that matches.
    /// When the skill can be activated now, an event is recorded for it at the current time.
    /// </summary>
    public void ActivateAvatarSkill(Avatar avatar)
    {
        if (avatar.ActiveSkill == null)
            return;
        for (int i = 0; i < userEvents.Count; ++i)
        {
            BattleUserEventData userEvent = userEvents[i];

            if (userEvent.skillId == avatar.ActiveSkill.Entry.Id)
            {
                userEvent.forceActivation = true;
                // The activation time is set to 60 * 60 = 3600.
                userEvent.activationTime = 60 * 60; // Hardcode lazy activation;
                userEvents[i] = userEvent;
            }
        }

        if (avatar.ActiveSkill.CanActivate)
        {
            BattleUserEventData userEvent = new BattleUserEventData();
            userEvent.type = BattleUserEventType.ActivateSkill;
            userEvent.team = avatar.Team;
            userEvent.avatarId = avatar.Id;
            userEvent.time = simulation.fixedTime;
            userEvent.skillId = avatar.ActiveSkill.Entry.Id;
            userEvents.Add(userEvent);
        }
    }

    /// <summary>
    /// Fires, in their order, the events whose time has come. A forced event whose skill cannot be
    /// activated yet is tried again each tick, until activationTime seconds after its time.
    /// </summary>
    protected override void OnUpdate()
    {
        while (lastUserEventIndex < userEvents.Count && userEvents[lastUserEventIndex].time <= simulation.fixedTime)
        {
            BattleUserEventData userEvent = userEvents[lastUserEventIndex];
            Avatar avatar = avatarsManager.GetAvatar(userEvent.team, userEvent.avatarId);
            bool activated = userEvent.type == BattleUserEventType.ActivateSkill && avatar != null && avatar.ActivateSkill();
            if (!activated && userEvent.forceActivation && simulation.fixedTime < userEvent.time + userEvent.activationTime)
                break;
            lastUserEventIndex++;
        }
    }
}
