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
    private CounterTimer flashTimer;
    private bool cooldownEndedFlash;
    private int order;

    protected void Awake()
    {
    }

    protected void OnRollOver(GUI3DOnRollOverEvent e)
    {
    }

    protected void OnRollOut(GUI3DOnRollOutEvent e)
    {
    }

    public void Hide()
    {
    }

    protected void InitPortrait()
    {
    }

    public void Init(Avatar avatar, int order)
    {
    }

    protected void UpdateCooldownEffects()
    {
    }

    public void Update()
    {
    }

    private void UpdateInputShortcut()
    {
    }

    private void UpdateButton()
    {
    }

    private void OnPortraitButtonClicked(GUI3DOnReleaseEvent evt)
    {
    }

    private void UpdateProgressBar()
    {
    }
}
