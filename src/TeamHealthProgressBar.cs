using System.Collections.Generic;
using UnityEngine;

public class TeamHealthProgressBar : SimulationGUIObject
{
    public AvatarTeam team;
    public Transform enemyHealthLinesContainer;
    public GameObject enemyHealthLinePrefab;

    private GUI3DProgressBar progressBar;
    private List<Avatar> avatars;
    private bool lowHelathWarningPlayed;
    private AvatarsManager avatarsManager;
    private float maxHealth;
    private float[] offsetHealthPerWave;

    public override void Awake()
    {
    }

    protected override void OnSimulationCreated()
    {
    }

    public void Update()
    {
    }
}
