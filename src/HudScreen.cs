/*
 * Battle HUD screen that wires the camera, pause, resume, quit, replay and squad-info buttons, and
 * hooks SimulationView's created and destroyed events in Awake. While a simulation exists,
 * eventsManager is set and Update refreshes which buttons show and whether the use-skills hint
 * shows. On destroy eventsManager is cleared, so Update does nothing between battles. Pausing goes
 * through SimulationView.Instance.paused, which both the options panel and the squad info panel
 * change.
 */
using System.Collections.Generic;
using UnityEngine;

public class HudScreen : MonoBehaviour
{
    public const string GUI_NAME = "HUDnew";

    /// <summary>
    /// Compared with the simulation's fixedTime: once that reaches 20 with no user events, the hint
    /// shows.
    /// </summary>
    public static DeterministicSimulation.fint FEEDBACK_SHOW_USE_HERO_SKILLS_TIME = 20;

    public SquadsInfoPanel squadInfoPanel;
    public AvatarPortraitsPanel avatarPortraits;
    public HeroHealthPanel heroHealthPanel;
    public DamageFeedbackPanel damageFeedbackPanel;
    public GUI3DButton tacticCameraButton;
    public GUI3DButton followCameraButton;
    public GUI3DButton stopReplayButton;
    public GUI3DButton squadInfoButton;
    public GameObject editorOnlyContainer;
    public BoostGUI[] boosts;
    public GUI3DObject[] boostsBackgrounds;
    public GUI3DTransition useHeroSkillsTransition;
    public GUI3DButton pauseButton;
    public GUI3DButton resumeButton;
    public GUI3DButton quitButton;
    public GUI3DTransition optionsTransition;
    public GUI3DTransition bottomPanelTransition;

    private GUI3D gui3d;
    private bool simulationEventsRegistered;
    private BattleUserEventsManager eventsManager;
    /// <summary>
    /// Whether the battle was running when the squad info panel opened, so closing it restores that
    /// state and does not always resume.
    /// </summary>
    private bool resumeAfterSquadInfoPanelClosed;

    public void Awake()
    {
        tacticCameraButton.AddEventListener<GUI3DOnReleaseEvent>(OnTacticViewButtonClicked);
        followCameraButton.AddEventListener<GUI3DOnReleaseEvent>(OnFollowHeroButtonClicked);
        stopReplayButton.AddEventListener<GUI3DOnReleaseEvent>(OnStopReplayClick);
        squadInfoButton.AddEventListener<GUI3DOnReleaseEvent>(OnSquadInfoClick);
        pauseButton.AddEventListener<GUI3DOnReleaseEvent>(OnPauseButtonClicked);
        resumeButton.AddEventListener<GUI3DOnReleaseEvent>(OnResumeButtonClicked);
        quitButton.AddEventListener<GUI3DOnReleaseEvent>(OnQuitButtonClicked);
        SimulationView.Instance.SimulationCreated += OnSimulationCreated;
        SimulationView.Instance.SimulationDestroyed += OnSimulationDestroyed;
        simulationEventsRegistered = true;
    }

    private void OnGui3dInit(GUI3D g)
    {
        gui3d = g;
    }

    private void OnQuitButtonClicked(GUI3DOnReleaseEvent evt)
    {
        SimulationView.Instance.paused = false;
        GameManager.Instance.QuitBattle();
    }

    private void OnPauseButtonClicked(GUI3DOnReleaseEvent evt)
    {
        SimulationView.Instance.paused = true;
        optionsTransition.gameObject.SetActive(true);
        optionsTransition.StartTransition(true);
    }

    private void OnResumeButtonClicked(GUI3DOnReleaseEvent evt)
    {
        SimulationView.Instance.paused = false;
        optionsTransition.gameObject.SetActive(false);
    }

    private void UpdateBoosts()
    {
        List<ActiveBoostData> activeBoosts = GameManager.Instance.BattleData.playerSquadData.ActiveBoosts;
        BoostGUI.ShowBoosts(boosts, activeBoosts);
        for (int i = 0; i < boostsBackgrounds.Length; i++)
        {
            // One background per active boost: with 2 active boosts, backgrounds 0 and 1 show.
            boostsBackgrounds[i].SetVisible(i < activeBoosts.Count);
        }
    }

    private void OnFollowHeroButtonClicked(GUI3DOnReleaseEvent evt)
    {
        CameraDirector.Instance.mode = CameraDirectorMode.FollowHero;
    }

    private void OnTacticViewButtonClicked(GUI3DOnReleaseEvent evt)
    {
        CameraDirector.Instance.mode = CameraDirectorMode.TacticView;
    }

    private void OnStopReplayClick(GUI3DOnReleaseEvent evt)
    {
        GameManager.Instance.QuitBattle();
    }

    private void OnSquadInfoClick(GUI3DOnReleaseEvent evt)
    {
        // Read before pausing: if the battle was already paused, closing the panel leaves it
        // paused.
        resumeAfterSquadInfoPanelClosed = !SimulationView.Instance.paused;
        SimulationView.Instance.paused = true;
        squadInfoPanel.Show(GameManager.Instance.BattleData);
    }

    public void OnSquadInfoPanelClosed()
    {
        SimulationView.Instance.paused = !resumeAfterSquadInfoPanelClosed;
    }

    public void Update()
    {
        if (eventsManager != null)
        {
            UpdateButtons();
            UpdateUseHeroSkillsFeedback();
        }
    }

    private void UpdateUseHeroSkillsFeedback()
    {
        // Shown while no skill has been used some time into the battle.
        bool show = eventsManager.UserEvents.Length == 0 && SimulationView.Instance.BattleSimulation.Simulation.fixedTime >= FEEDBACK_SHOW_USE_HERO_SKILLS_TIME;
        // Toggled only on a change, so the hint object is not set again every frame.
        if (show != useHeroSkillsTransition.gameObject.activeSelf)
        {
            useHeroSkillsTransition.gameObject.SetActive(show);
        }
    }

    private void OnSimulationCreated(SimulationView simulationView)
    {
        // Setting this lets Update run; it stays null between battles.
        eventsManager = simulationView.BattleSimulation.Simulation.GetManager<BattleUserEventsManager>();
        useHeroSkillsTransition.gameObject.SetActive(false);
        squadInfoPanel.Hide();
        UpdateBoosts();
        bottomPanelTransition.StartTransition(true);
    }

    private void OnSimulationDestroyed(SimulationView simulationView)
    {
        eventsManager = null;
        useHeroSkillsTransition.gameObject.SetActive(false);
        optionsTransition.gameObject.SetActive(false);
        bottomPanelTransition.StartTransition(false);
    }

    private void UpdateButtons()
    {
        bool paused = SimulationView.Instance.paused;
        bool replay = GameManager.Instance.IsReplay;
        pauseButton.gameObject.SetActive(!paused);
        resumeButton.gameObject.SetActive(paused);
        // Quit appears only while paused and not in a replay; a replay shows stop instead, paused
        // or not.
        quitButton.gameObject.SetActive(paused && !replay);
        stopReplayButton.gameObject.SetActive(replay);
        // Exactly one camera button shows, the one for the mode not active.
        followCameraButton.gameObject.SetActive(CameraDirector.Instance.mode != CameraDirectorMode.FollowHero);
        tacticCameraButton.gameObject.SetActive(CameraDirector.Instance.mode == CameraDirectorMode.FollowHero);
    }

    public void PreCreate()
    {
    }
}
