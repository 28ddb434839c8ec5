/*
 * Drives one hero's active-skill button in the battle HUD through a four-state machine stepped
 * from Update. The button stays Hidden until its avatar is alive and has a skill. In Waiting it
 * shows readiness and rollover. A click or number-key press moves it to TryingToActivate, and it
 * moves to Activating once the request is sent. Init must run first, since Update does nothing
 * while no avatar is set; Init also fetches the simulation's BattleUserEventsManager, through
 * which activation is requested.
 */
using UnityEngine;

public class ActiveSkillButton : MonoBehaviour
{
    /// <summary>
    /// Minimum seconds the activating frame stays up after an activation, counted by timeCounter in
    /// UpdateActivating.
    /// </summary>
    public float skillActivatedFlashTime;
    public GUI3DText skillName;
    public GUI3DObject blackBackground;
    public GUI3DObject selectedFrame;
    public GUI3DObject normalFrame;
    public GUI3DObject activatingFrame;
    public GUI3DObject icon;

    private GUI3DButton button;
    private Avatar avatar;
    private bool rollover;
    private int order;
    /// <summary>
    /// Set by Initialize so a key already down in the frame of Init is not taken as a shortcut;
    /// cleared at the end of the first UpdateInputShortcut call.
    /// </summary>
    private bool ignoreShortcutsOneFrame;
    private float timeCounter;
    private BattleUserEventsManager battleUserEventsManager;
    private ActiveSkillState currentState;

    public void Awake()
    {
        button = GetComponent<GUI3DButton>();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnButtonClick);
        button.AddEventListener<GUI3DOnRollOverEvent>(OnRollOver);
        button.AddEventListener<GUI3DOnRollOutEvent>(OnRollOut);
    }

    protected void OnRollOver(GUI3DOnRollOverEvent e)
    {
        rollover = true;
    }

    protected void OnRollOut(GUI3DOnRollOutEvent e)
    {
        rollover = false;
    }

    public void Init(Avatar avatar, int order)
    {
        // The forced hide drops any earlier avatar and resets to Hidden even mid-activation; the
        // new avatar is set right after, so Update's Hidden branch then shows the button.
        Hide(true);
        this.avatar = avatar;
        this.order = order;
        Initialize();
    }

    protected void Initialize()
    {
        battleUserEventsManager = SimulationView.Instance.BattleSimulation.Simulation.GetManager<BattleUserEventsManager>();
        ignoreShortcutsOneFrame = true;
    }

    public void Show()
    {
        currentState = ActiveSkillState.Waiting;
        skillName.Text = avatar.ActiveSkill.Entry.Id;
        icon.SetVisible(true);
    }

    public void Hide(bool force = false)
    {
        // Without force, a button in Activating keeps its state and frames, so the flash is not
        // cut short.
        if (force || currentState != ActiveSkillState.Activating)
        {
            if (force)
            {
                avatar = null;
            }
            currentState = ActiveSkillState.Hidden;
            icon.SetVisible(false);
            blackBackground.SetVisible(false);
            normalFrame.SetVisible(false);
            selectedFrame.SetVisible(false);
            activatingFrame.SetVisible(false);
        }
    }

    protected void UpdateHidden()
    {
        // Polled each frame while hidden, so the button appears once the avatar is alive and has
        // an active skill.
        if (avatar != null && avatar.IsAlive && avatar.ActiveSkill != null)
        {
            Show();
        }
    }

    protected void UpdateWaiting()
    {
        // A dead hero hides the button without force, so the avatar stays set and UpdateHidden can
        // show it again.
        if (!avatar.IsAlive)
        {
            Hide();
            return;
        }
        bool ready = avatar.ActiveSkill.CanActivate;
        blackBackground.SetVisible(!ready);
        // A ready skill shows the normal frame or, under the pointer, the selected one; a skill
        // that cannot activate shows only the black background.
        normalFrame.SetVisible(ready && !rollover);
        selectedFrame.SetVisible(ready && rollover);
    }

    protected void UpdateTryingToActivate()
    {
        if (!avatar.IsAlive)
        {
            Hide();
        }
        else if (avatar.ActiveSkill.CanActivate)
        {
            // The request goes through the battle's user-events manager; the state then moves to
            // Activating with the counter reset to zero.
            battleUserEventsManager.ActivateAvatarSkill(avatar);
            currentState = ActiveSkillState.Activating;
            timeCounter = 0;
            activatingFrame.SetVisible(true);
        }
    }

    protected void UpdateActivating()
    {
        // The frame flashes for skillActivatedFlashTime, and stays while the skill is cast and active.
        timeCounter += Time.deltaTime;
        Skill skill = avatar.ActiveSkill;
        // All three must hold: with skillActivatedFlashTime 0.5, a skill that stops casting and is
        // inactive at 0.3 s still waits until the counter reaches 0.5.
        if (timeCounter >= skillActivatedFlashTime && !skill.IsCasting && !skill.IsActive)
        {
            activatingFrame.SetVisible(false);
            currentState = ActiveSkillState.Waiting;
        }
    }

    public void Update()
    {
        // No avatar before Init or after a forced Hide, so nothing runs, not even the shortcut.
        if (avatar == null)
        {
            return;
        }
        // The shortcut runs before the state step, so a key press that moves Waiting to
        // TryingToActivate is acted on in the same frame.
        UpdateInputShortcut();
        switch (currentState)
        {
            case ActiveSkillState.Hidden:
                UpdateHidden();
                break;
            case ActiveSkillState.Waiting:
                UpdateWaiting();
                break;
            case ActiveSkillState.TryingToActivate:
                UpdateTryingToActivate();
                break;
            case ActiveSkillState.Activating:
                UpdateActivating();
                break;
        }
    }

    private void UpdateInputShortcut()
    {
        // Order 0 maps to key 1, order 1 to key 2 and so on, as KeyCode.Alpha1 to Alpha9 are
        // consecutive values.
        if (!ignoreShortcutsOneFrame && Input.GetKeyDown(KeyCode.Alpha1 + order))
        {
            OnButtonClick(null);
        }
        ignoreShortcutsOneFrame = false;
    }

    private void OnButtonClick(GUI3DOnReleaseEvent evt)
    {
        // A touch while the skill cools down waits for it, and activates it as soon as it can.
        if (currentState == ActiveSkillState.Waiting)
        {
            // Clicks in any other state are dropped, so repeated clicks while trying or activating
            // send one request only.
            currentState = ActiveSkillState.TryingToActivate;
        }
    }

    /// <summary>
    /// Hidden, Waiting, TryingToActivate and Activating, in the order a use of the skill passes
    /// through them.
    /// </summary>
    private enum ActiveSkillState
    {
        Hidden,
        Waiting,
        TryingToActivate,
        Activating
    }
}
