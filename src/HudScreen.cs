using UnityEngine;

public class HudScreen : MonoBehaviour
{
    /// <summary>
    /// Name string used to identify this screen.
    /// </summary>
    public const string GUI_NAME = "HUDnew";

    /// <summary>
    /// Static and of the fint type from DeterministicSimulation, so it is shared by every
    /// HudScreen.
    /// </summary>
    public static DeterministicSimulation.fint FEEDBACK_SHOW_USE_HERO_SKILLS_TIME;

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
    private bool resumeAfterSquadInfoPanelClosed;

    public void Awake()
    {
    }

    private void OnGui3dInit(GUI3D g)
    {
    }

    private void OnQuitButtonClicked(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnPauseButtonClicked(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnResumeButtonClicked(GUI3DOnReleaseEvent evt)
    {
    }

    private void UpdateBoosts()
    {
    }

    private void OnFollowHeroButtonClicked(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnTacticViewButtonClicked(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnStopReplayClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnSquadInfoClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void OnSquadInfoPanelClosed()
    {
    }

    public void Update()
    {
    }

    private void UpdateUseHeroSkillsFeedback()
    {
    }

    private void OnSimulationCreated(SimulationView simulationView)
    {
    }

    private void OnSimulationDestroyed(SimulationView simulationView)
    {
    }

    private void UpdateButtons()
    {
    }

    public void PreCreate()
    {
    }
}
