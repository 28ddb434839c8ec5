/*
 * Bar of one team's total health. On simulation creation it collects that team's avatars and sums
 * their maximum health; each frame it shows the current sum over that total.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamHealthProgressBar : SimulationGUIObject
{
    public AvatarTeam team;
    public Transform enemyHealthLinesContainer;
    public GameObject enemyHealthLinePrefab;

    private GUI3DProgressBar progressBar;
    private List<Avatar> avatars;
    private bool lowHealthWarningPlayed;
    private AvatarsManager avatarsManager;
    private float maxHealth;
    private float[] offsetHealthPerWave;

    public override void Awake()
    {
        base.Awake();
        progressBar = GetComponent<GUI3DProgressBar>();
    }

    protected override void OnSimulationCreated()
    {
        avatarsManager = SimulationView.Instance.BattleSimulation.Simulation.GetManager<AvatarsManager>();
        avatars = avatarsManager.Avatars.FindAll(avatar => avatar.Team == team);
        maxHealth = 0;
        foreach (Avatar avatar in avatars)
        {
            maxHealth += avatar.MaxHealth.ToFloat();
        }
        lowHealthWarningPlayed = false;
    }

    public void Update()
    {
        // Null until the first simulation, so the bar does nothing before a battle.
        if (avatars == null)
        {
            return;
        }
        float health = 0;
        foreach (Avatar avatar in avatars)
        {
            health += avatar.Health.ToFloat();
        }
        // With two avatars of max 100 and 50 at health 60 and 30, the bar shows 90 of 150, which
        // is 0.6.
        progressBar.Progress = health / maxHealth;
    }
}
