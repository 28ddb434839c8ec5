/*
 * Camera for the guild war map that moves sideways between minScroll and maxScroll, held at
 * verticalOffset and pulled back by overviewDistanceToTarget. Scroll is the one method here that
 * moves it: it clamps the offset, then sets the local position. Awake starts the camera at
 * minScroll. It also keeps a list of GUI buttons that screens such as GuildWarScreen add and
 * remove.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildWarCamera : MonoBehaviour
{
    private const float DEACTIVATE_ITEMS_AFTER_DELTA = 0.05f;
    private const float IGNORE_INPUT_TIME = 0.5f;
    private const float MAX_SCROLL_DELTA = 10f;
    private const float MAX_SCROLL_OVERSHOOT_DELTA = 2.5f;

    public Collider mapCollider;
    public float overviewDistanceToTarget;
    public float minScroll;
    public float maxScroll;
    public float verticalOffset;
    public float zoom;

    private Transform trans;
    private bool buttonsActive;
    private float buttonsActiveTimer;
    private List<GUI3DButton> buttonsToDisableOnScroll;

    protected float smoothDelta;
    protected float smoothDeltaVelocity;
    protected float scrollOffset;
    protected float scrollOffsetClampedSmoothVelocity;

    private bool startScrollingTouch;
    private bool scrollingTouch;
    private int scrollingTouchFingerId;
    private bool startScrollingMouse;
    private bool scrollingMouse;

    public void Awake()
    {
        trans = transform;
        buttonsToDisableOnScroll = new List<GUI3DButton>();
        InitializePosition();
    }

    private void InitializePosition()
    {
        scrollOffset = minScroll;
        // A zero delta still applies the clamp and writes the position: with minScroll 5 the
        // camera starts at x 5.
        Scroll(0);
    }

    private void UpdateFree()
    {
    }

    public void Update()
    {
    }

    public void OnDrawGizmos()
    {
    }

    private void UpdateScroll()
    {
    }

    private void UpdateScrollTouch()
    {
    }

    private void UpdateScrollInput()
    {
    }

    private void UpdateScrollMouse()
    {
    }

    private void Scroll(float delta)
    {
        // With minScroll 0 and maxScroll 30, an offset of 28 plus a delta of 5 stops at 30.
        scrollOffset = Mathf.Clamp(scrollOffset + delta, minScroll, maxScroll);
        // A distance of 20 puts the camera at z -20.
        trans.localPosition = new Vector3(scrollOffset, verticalOffset, -overviewDistanceToTarget);
    }

    public void AddButtonToDisableOnScroll(GUI3DButton button)
    {
        // Duplicates are allowed; Remove takes out only the first match.
        buttonsToDisableOnScroll.Add(button);
    }

    public void RemoveButtonToDisableOnScroll(GUI3DButton button)
    {
        buttonsToDisableOnScroll.Remove(button);
    }

    private void UpdateActiveButtons()
    {
    }
}
