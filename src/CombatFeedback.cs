/*
 * Floating combat text that follows a damaged object. Show sets the text, scale and start
 * position. Each Update then advances a timer and raises the text above the target by speed units
 * per second. Once duration has passed, it hands itself to DamageFeedbackPanel for removal. The z
 * is kept from the object's own local z, so the text stays at its GUI depth while x and y follow
 * the target.
 */
using UnityEngine;

public class CombatFeedback : MonoBehaviour
{
    public GUI3DText text;
    public GUI3DObject guiObject;
    public AnimationCurve translationCurve;
    public AnimationCurve scaleCurve;
    public AnimationCurve alphaHalfCurve;
    public float duration;
    public float speed;

    [HideInInspector]
    public Transform trans;

    private CounterTimer timer;
    private Transform followingTransform;
    /// <summary>
    /// Read from the local position at Show and written back as the z of every placed position.
    /// </summary>
    private float parentZ;
    private float scaleMultiplier;

    public void Awake()
    {
        trans = transform;
        timer = new CounterTimer(0);
    }

    protected virtual void OnShow(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged)
    {
    }

    public void Show(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string textString, float scaleMultiplier, Color color)
    {
        followingTransform = goDamaged.transform;
        // Captured before UpdatePosition overwrites the position.
        parentZ = trans.localPosition.z;
        this.scaleMultiplier = scaleMultiplier;
        timer.time = 0;
        UpdateText(textString, worldObjectDamaged);
        UpdatePosition();
        UpdateScale(0);
        OnShow(worldObjectDamaged, damager, goDamaged);
    }

    /// <summary>
    /// Shows the damage amount as an integer; a critical hit at scale 1 shows at 1.5 in yellow,
    /// others in white.
    /// </summary>
    public void Show(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, DamageInfo damage, float scaleMultiplier = 1f)
    {
        // A critical hit shows bigger.
        Show(worldObjectDamaged, damager, goDamaged, damage.amount.ToInt().ToString(), damage.critical ? scaleMultiplier * 1.5f : scaleMultiplier, damage.critical ? Color.yellow : Color.white);
    }

    private void UpdatePosition()
    {
        // It rises from over the damaged object at its speed.
        Vector3 position = followingTransform.position + Vector3.up * (2 + speed * timer.time);
        // At time 0 the text is 2 units above the target; with speed 3, after 0.5 s it is 3.5
        // units above.
        trans.position = new Vector3(position.x, position.y, parentZ);
    }

    private void UpdateText(string textString, WorldObject worldObjectDamaged)
    {
        text.Text = textString;
    }

    private void UpdateScale(float t)
    {
        trans.localScale = Vector3.one * scaleMultiplier;
    }

    private void UpdateAlpha(float t)
    {
    }

    public void Update()
    {
        timer.time += Time.deltaTime;
        if (timer.time >= duration)
        {
            // Removal comes before any position update in that frame, so the text is not moved
            // past its duration.
            DamageFeedbackPanel.Instance.RemoveFeedback(this);
            return;
        }
        UpdatePosition();
        // The fraction runs from 0 toward 1 over the lifetime.
        UpdateScale(timer.time / duration);
    }
}
