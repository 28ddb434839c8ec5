using UnityEngine;

public class ActiveSkillButton : MonoBehaviour
{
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
    private bool ignoreShortcutsOneFrame;
    private float timeCounter;
    private BattleUserEventsManager battleUserEventsManager;
    private ActiveSkillState currentState;

    public void Awake()
    {
    }

    protected void OnRollOver(GUI3DOnRollOverEvent e)
    {
    }

    protected void OnRollOut(GUI3DOnRollOutEvent e)
    {
    }

    public void Init(Avatar avatar, int order)
    {
    }

    protected void Initialize()
    {
    }

    public void Show()
    {
    }

    /// <summary>
    /// force defaults to false, so a plain Hide() call is the non-forced case.
    /// </summary>
    public void Hide(bool force = false)
    {
    }

    protected void UpdateHidden()
    {
    }

    protected void UpdateWaiting()
    {
    }

    protected void UpdateTryingToActivate()
    {
    }

    protected void UpdateActivating()
    {
    }

    public void Update()
    {
    }

    private void UpdateInputShortcut()
    {
    }

    private void OnButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    /// <summary>
    /// Private states of the button; the names run Hidden, Waiting, TryingToActivate and
    /// Activating, matching the Update* methods.
    /// </summary>
    private enum ActiveSkillState
    {
        Hidden,
        Waiting,
        TryingToActivate,
        Activating
    }
}
