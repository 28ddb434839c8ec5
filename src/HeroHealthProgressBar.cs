using UnityEngine;

public class HeroHealthProgressBar : MonoBehaviour
{
    public GUI3DProgressBar progressBar;
    public GUI3DProgressBar damageBar;
    public GUI3DObject frame;

    private Avatar avatar;
    private AvatarView avatarView;
    private Transform trans;
    private int prevProgress;
    private float parentZ;

    public void Awake()
    {
    }

    public void Show(Avatar avatar, SimulationView simulationView)
    {
    }

    public void Hide()
    {
    }

    public void Update()
    {
    }

    private void UpdatePosition()
    {
    }

    private void UpdateProgressBar(bool firstTime)
    {
    }
}
