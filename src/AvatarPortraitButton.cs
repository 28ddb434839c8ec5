/*
 * Portrait button for one battle hero, refreshed each frame while an avatar is set. It updates the
 * health bar, enables the button only while the hero lives, marks it when it is the shared
 * selected avatar, and flashes the frame when the skill becomes ready. Clicking it or pressing its
 * number key writes the avatar into AvatarPortraitsPanel.selectedAvatar, the static field the HUD
 * shares. Init must come first; Hide clears the avatar and deactivates the object.
 */
using UnityEngine;

public class AvatarPortraitButton : MonoBehaviour
{
    public GUI3DObject selectedBack;
    public GUI3DObject heroImage;
    public GUI3DObjectBlinker heroBlinker;
    public GUI3DObject heroFrame;
    public GUI3DObject heroBackground;
    public GUI3DProgressBar healthBar;
    public GUI3DText heroLevelText;
    public ActiveSkillButton activeSkillButton;

    private GUI3DButton button;
    private Avatar avatar;
    private bool buttonEnabled;
    private bool rollover;
    private Material avatarPortraitMaterial;
    private Material avatarBackgroundMaterial;
    private float smoothCooldown;
    /// <summary>
    /// Counts down the 0.5 s flash after the cooldown ends; heroFrame is hidden while it is above
    /// zero, unless the pointer is over the button.
    /// </summary>
    private CounterTimer flashTimer;
    /// <summary>
    /// Readiness seen in the previous frame, so the flash starts only on the change from not ready
    /// to ready.
    /// </summary>
    private bool cooldownEndedFlash;
    private int order;

    protected void Awake()
    {
        button = GetComponent<GUI3DButton>();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnPortraitButtonClicked);
        button.AddEventListener<GUI3DOnRollOverEvent>(OnRollOver);
        button.AddEventListener<GUI3DOnRollOutEvent>(OnRollOut);
        flashTimer = new CounterTimer(0);
    }

    protected void OnRollOver(GUI3DOnRollOverEvent e)
    {
        rollover = true;
    }

    protected void OnRollOut(GUI3DOnRollOutEvent e)
    {
        rollover = false;
    }

    public void Hide()
    {
        avatar = null;
        gameObject.SetActive(false);
    }

    protected void InitPortrait()
    {
        heroLevelText.Text = avatar.AvatarLevelEntry.Level.ToString();
        smoothCooldown = 0;
        cooldownEndedFlash = false;
    }

    public void Init(Avatar avatar, int order)
    {
        this.avatar = avatar;
        this.order = order;
        gameObject.SetActive(true);
        InitPortrait();
        // Fills the health bar at once instead of waiting for the first Update.
        UpdateProgressBar();
    }

    protected void UpdateCooldownEffects()
    {
        // The portrait flashes once when its hero's skill is ready again.
        bool ready = avatar.ActiveSkill != null && avatar.ActiveSkill.CanActivate;
        if (ready && !cooldownEndedFlash)
        {
            flashTimer.time = 0.5f;
        }
        cooldownEndedFlash = ready;
        // Ticks down and clamps at zero: with 0.02 s frames the frame stays hidden for about 25
        // frames after the skill becomes ready.
        flashTimer.time = Mathf.Max(flashTimer.time - Time.deltaTime, 0);
        heroFrame.SetVisible(flashTimer.time == 0 || rollover);
    }

    public void Update()
    {
        if (avatar != null)
        {
            UpdateProgressBar();
            UpdateButton();
            UpdateCooldownEffects();
            UpdateInputShortcut();
        }
    }

    private void UpdateInputShortcut()
    {
        // AvatarPortrait gives this button and the slot's skill button the same order, so one
        // press both selects the hero and queues its skill.
        if (Input.GetKeyDown(KeyCode.Alpha1 + order))
        {
            OnPortraitButtonClicked(null);
        }
    }

    private void UpdateButton()
    {
        // Stored for OnPortraitButtonClicked, so the keyboard shortcut is also ignored while the
        // hero is dead.
        buttonEnabled = avatar.IsAlive;
        button.SetEnable(buttonEnabled);
        selectedBack.SetVisible(avatar == AvatarPortraitsPanel.selectedAvatar);
    }

    private void OnPortraitButtonClicked(GUI3DOnReleaseEvent evt)
    {
        if (buttonEnabled)
        {
            AvatarPortraitsPanel.selectedAvatar = avatar;
        }
    }

    private void UpdateProgressBar()
    {
        // The ratio is computed before ToFloat converts it for the bar.
        healthBar.Progress = (avatar.Health / avatar.MaxHealth).ToFloat();
    }
}
