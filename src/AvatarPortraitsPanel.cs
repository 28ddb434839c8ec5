using UnityEngine;

public class AvatarPortraitsPanel : SimulationGUIObject
{
    /// <summary>
    /// Static arrays, shared by all panels rather than held per instance.
    /// </summary>
    public static int[] AVATAR_INDICES_ODD;
    /// <summary>
    /// Starts as null, unlike AVATAR_INDICES_ODD, which carries no initializer.
    /// </summary>
    public static int[] AVATAR_INDICES_EVEN = null;

    public string poolName;
    public int startY;
    public int startX;
    public int buttonWidth;
    public GUI3DPanel panel;
    public GameObject background;
    public GameObject backgroundPortraits;

    private AvatarPortrait[] portraits;
    private Pool pool;
    private bool visible;
    private BattleData visibleBattleData;

    public override void Awake()
    {
    }

    private void AddPortraitButtons()
    {
    }

    protected override void OnSimulationCreated()
    {
    }

    protected override void OnSimulationDestroyed()
    {
    }

    private void ShowPortraits()
    {
    }

    private void HidePortraits()
    {
    }

    public void OnDisable()
    {
    }

    public void Update()
    {
    }

    public void UpdatePortraits()
    {
    }
}
