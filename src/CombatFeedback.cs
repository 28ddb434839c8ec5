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

    /// <summary>
    /// Public for access from code but hidden from the inspector, so it cannot be set in the
    /// editor.
    /// </summary>
    [HideInInspector]
    public Transform trans;

    private CounterTimer timer;
    private Transform followingTransform;
    private float parentZ;
    private float scaleMultiplier;

    public void Awake()
    {
    }

    protected virtual void OnShow(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged)
    {
    }

    public void Show(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string textString, float scaleMultiplier, Color color)
    {
    }

    /// <summary>
    /// scaleMultiplier defaults to 1, which leaves the scale unchanged when it is multiplied in.
    /// </summary>
    public void Show(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, DamageInfo damage, float scaleMultiplier = 1f)
    {
    }

    private void UpdatePosition()
    {
    }

    private void UpdateText(string textString, WorldObject worldObjectDamaged)
    {
    }

    private void UpdateScale(float t)
    {
    }

    private void UpdateAlpha(float t)
    {
    }

    public void Update()
    {
    }
}
