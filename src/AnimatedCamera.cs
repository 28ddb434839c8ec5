/*
 * Base for camera components that play an animation. Awake caches the transform, the parent it has
 * at that time, and the Camera. Play and Stop forward to hooks that a subclass overrides.
 */
using UnityEngine;

public class AnimatedCamera : MonoBehaviour
{
    protected Transform originalParent;
    protected Camera cam;

    protected Transform trans;

    #region Unity Methods

    public virtual void Awake()
    {
        trans = transform;
        originalParent = trans.parent;
        cam = GetComponent<Camera>();
    }

    #endregion
    #region Virtual Methods

    public void Play()
    {
        OnPlay();
    }

    public void Stop()
    {
        OnStop();
    }

    protected virtual void OnPlay()
    {}

    protected virtual void OnStop()
    {}

    #endregion


}
