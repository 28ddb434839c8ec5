/*
 * Pooled marker for one avatar view. Initialize starts its health and cooldown feedbacks on the
 * avatar, and Update feeds them the health fraction and whether the active skill is waiting. After
 * RemoveFeedback it hides both and returns itself to the pool that was handed to OnRetrieve, once
 * the health feedback is hidden.
 */
using UnityEngine;

public class AvatarHealthFeedback : MonoBehaviour, PoolableObject<AvatarHealthFeedback>
{
	public GameFeedback healthFeedback;

	public GameFeedback cooldownFeedback;

	public float feedbackVelocity;

	private AvatarView avatarView;

	private bool alive;

	private bool toRemove;

	private bool skillCooldown;

	private ExtendablePool<AvatarHealthFeedback> pool;

	public void Initialize(AvatarView avatarView)
	{
		this.avatarView = avatarView;
		alive = true;
		toRemove = false;
		// Source and target are both the avatar's own view transform, with scale 1, so each
		// feedback is drawn on that avatar alone.
		healthFeedback.Select(avatarView.viewTrans, avatarView.viewTrans, feedbackVelocity, 1, GameFeedback.FeedbackType.Positive, false);
		cooldownFeedback.Select(avatarView.viewTrans, avatarView.viewTrans, feedbackVelocity, 1, GameFeedback.FeedbackType.Positive, false);
	}

	public void RemoveFeedback()
	{
		toRemove = true;
		healthFeedback.Unselect(feedbackVelocity);
		cooldownFeedback.Unselect(feedbackVelocity);
	}

	public void Update()
	{
		// Once removal has started, the avatar is no longer read. Both feedbacks were unselected
		// with the same length, so checking only the health one is enough to wait for the hide.
		if (toRemove)
		{
			if (healthFeedback.IsHidden)
			{
				pool.Return(this);
			}
			return;
		}
		Avatar avatar = avatarView.Avatar;
		alive = avatar.IsAlive;
		// Health over MaxHealth is divided in the simulation's number type and then turned to
		// float: 30 of 120 gives 0.25.
		healthFeedback.SetValue((avatar.Health / avatar.MaxHealth).ToFloat());
		UpdateCooldown();
	}

	private void UpdateCooldown()
	{
		skillCooldown = avatarView.Avatar.ActiveSkill != null && !avatarView.Avatar.ActiveSkill.CanActivate;
		// Gives 0 while the skill cannot be activated, and 1 when it can or when the avatar has no
		// active skill.
		cooldownFeedback.SetValue(skillCooldown ? 0 : 1);
	}

	public void OnRetrieve(ExtendablePool<AvatarHealthFeedback> pool)
	{
		this.pool = pool;
	}

	public void OnReturn()
	{
		avatarView = null;
	}
}
