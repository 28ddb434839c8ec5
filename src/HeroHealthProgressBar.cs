/*
 * Health bar that follows one avatar's view, showing current health and a damage bar that trails
 * at the previous value. Show looks up the avatar's view by entity id and draws the first state.
 * Update then repositions and refreshes the bar each frame until Hide clears the avatar.
 */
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
        trans = transform;
        // Depth taken from the prefab's local z and kept in every later position.
        parentZ = trans.localPosition.z;
    }

    public void Show(Avatar avatar, SimulationView simulationView)
    {
        this.avatar = avatar;
        // The view is cast to AvatarView, so the entity's view must be one.
        avatarView = (AvatarView)simulationView.GetEntityView(avatar.EntityId);
        gameObject.SetActive(true);
        UpdateProgressBar(true);
    }

    public void Hide()
    {
        avatar = null;
        avatarView = null;
        gameObject.SetActive(false);
    }

    public void Update()
    {
        if (avatar != null)
        {
            UpdatePosition();
            UpdateProgressBar(false);
        }
    }

    private void UpdatePosition()
    {
        // Over the hero's head, at the bar's own depth.
        Vector3 position = avatarView.viewTrans.position + Vector3.up * 2;
        trans.position = new Vector3(position.x, position.y, parentZ);
    }

    private void UpdateProgressBar(bool firstTime)
    {
        // The damage bar keeps the health before the last hit.
        int progress = (avatar.Health * 100 / avatar.MaxHealth).ToInt();
        if (firstTime || progress != prevProgress)
        {
            // Health in whole percent, e.g. 70 of 200 is 35: on a change from 50 to 35 the damage
            // bar goes to 0.5 and the health bar to 0.35; on first show both are equal.
            damageBar.Progress = (firstTime ? progress : prevProgress) / 100f;
            progressBar.Progress = progress / 100f;
            prevProgress = progress;
        }
        frame.SetVisible(avatar.IsAlive);
    }
}
