using UnityEngine;


public class SelectOpponentAvatarGUI : AvatarGUI
{
    /// <summary>
    /// Opponent avatars run in at this speed, then stop over STOP_RUN_TIME seconds.
    /// </summary>
    private const float RUN_VELOCITY = 3;
    private const float STOP_RUN_TIME = .15f;
    /// <summary>
    /// Duration of the scale animation of the level badge.
    /// </summary>
    private const float LEVEL_SCALE_TIME = .05f;

    public GameObject levelContainer;

    Quaternion startRotation;
    Quaternion finalRotation;
    float time;
    float runTime;
    bool run;

    Transform levelContainerTrans;

    protected override void Awake()
    {
    }

    public void Init(HeroData hero, System.Action<HeroData> heroClickedCallback, bool run)
    {
    }

    public override void Update()
    {
    }

    public void OnDrawGizmos()
    {
    }

    public void OnDrawGizmosSelected()
    {
    }

	public void PlayAimAnimation()
	{
	}
	
	public void StopAimAnimation()
	{
	}
}
