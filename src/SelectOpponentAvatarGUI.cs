/*
 * Shows one hero of a squad on the opponent selection screen as a label of avatar id and level.
 * ShowSquad fills an array of these from the squad's deployed heroes in order. Init activates the
 * object, stores the run flag and writes the label.
 */
using UnityEngine;


public class SelectOpponentAvatarGUI : AvatarGUI
{
    private const float RUN_VELOCITY = 3;
    private const float STOP_RUN_TIME = .15f;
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

    /// <summary>
    /// The squad's deployed heroes in order; the GUIs past them are hidden.
    /// </summary>
    public static void ShowSquad(SelectOpponentAvatarGUI[] avatars, SquadData squad, bool run)
    {
        for (int i = 0; i < avatars.Length; i++)
        {
            if (i < squad.DeployHeroesIds.Count)
            {
                // Each deployed id is matched against the squad's heroes, and no click callback is
                // passed.
                avatars[i].Init(squad.Heroes.Find(hero => hero.Id == squad.DeployHeroesIds[i]), null, run);
            }
            else
            {
                avatars[i].Hide();
            }
        }
    }

    public void Init(HeroData hero, System.Action<HeroData> heroClickedCallback, bool run)
    {
        gameObject.SetActive(true);
        this.run = run;
        // The label is the avatar id, a space and the level number.
        levelContainer.GetComponentInChildren<GUI3DText>().Text = hero.AvatarId + " " + hero.Level;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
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
