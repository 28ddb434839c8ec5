using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildWarScreen : MonoBehaviour
{
    /// <summary>
    /// Name string used to identify this screen; renaming it changes that identifier.
    /// </summary>
    public const string GUI_NAME = "GuildWar";

    public GUI3DText battleStateText;
    public GUI3DText battleStateTimeText;
    public GameObject attacksDoneContainer;
    public GUI3DText attacksDoneText;
    public Transform membersContainer;
    public GUI3DPanel membersPanel;
    public GameObject warBattleStateContainer;
    public GUI3DText warBattlesCountText;
    public GUI3DProgressBar warBattlesProgress;
    public GuildLogoGUI playerLogo;
    public GuildLogoGUI opponentLogo;
    public GameObject memberButtonPrefab;
    public Camera membersHohCamera;
    public GUI3DButton warProgressButton;
    public GuildWarCamera warCamera;

    private List<GuildWarHoH> membersHohs;
    private GuildWarMemberButton[] membersButtons;
    private float warCameraStartingMinScroll;
    private float warCameraStartingMaxScroll;
    private float nextUpdateTime;
    private GUI3D gui3d;

    /// <summary>
    /// Static, so one opponent guild value is shared by every GuildWarScreen instance and outlives
    /// any one of them.
    /// </summary>
    private static GuildData opponentGuild;
    /// <summary>
    /// Static, so a single comparison delegate is shared across all instances.
    /// </summary>
    private static Comparison<GuildWarHoH> hohComparison;

    public void Awake()
    {
    }

    private void OnGui3dInit(GUI3D g)
    {
    }

    private void InitHohAndButtons()
    {
    }

    private void UpdateState()
    {
    }

    private void UpdateOpponentData()
    {
    }

    private void OnOpponentGuildDataRead(bool res, GuildData opponentGuild)
    {
    }

    private void ShowBattleData()
    {
    }

    private void HideBattleData()
    {
    }

    private void OnMemberButtonClicked(GuildWarMemberData warMemberData)
    {
    }

    private void UpdateTimer()
    {
    }

    public void Update()
    {
    }

    private void OnWarProgressButtonClick(GUI3DOnReleaseEvent evt)
    {
    }
}
