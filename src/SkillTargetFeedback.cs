/*
 * Pooled marker for one skill target. Initialize looks up the source and target views and picks
 * the negative or positive type from the debuff flag. It then selects a circle scaled by the
 * target radius, plus either the plain line or the displacement line. Update sets the circle
 * blinking while the skill is cast. After RemoveFeedback all three feedbacks end, and the marker
 * returns to its pool once the circle is hidden.
 */
using UnityEngine;

public class SkillTargetFeedback : MonoBehaviour, PoolableObject<SkillTargetFeedback>
{
	public GameFeedback displacementLine;

	public GameFeedback normalLine;

	public GameFeedback circle;

	public float feedbackVelocity;

	private SkillTarget targetInfo;

	private AvatarView sourceAvatarView;

	private AvatarView targetAvatarView;

	private bool toRemove;

	private ExtendablePool<SkillTargetFeedback> pool;

	private Skill skill;

	private bool skillCooldown;

	public void Initialize(SkillTarget targetInfo, Skill skill)
	{
		this.targetInfo = targetInfo;
		this.skill = skill;
		toRemove = false;
		sourceAvatarView = (AvatarView)SimulationView.Instance.GetEntityView(targetInfo.source.EntityId);
		targetAvatarView = (AvatarView)SimulationView.Instance.GetEntityView(targetInfo.target.EntityId);
		GameFeedback.FeedbackType type = (targetInfo.buffType == SkillTargetBuffType.Debuff) ? GameFeedback.FeedbackType.Negative : GameFeedback.FeedbackType.Positive;
		// The circle's scale is the target radius, so a radius of 2 doubles the circle's size.
		circle.Select(sourceAvatarView.viewTrans, targetAvatarView.viewTrans, feedbackVelocity, targetInfo.targetRadius.ToFloat(), type, targetInfo.aerial);
		GameFeedback line = (targetInfo.displacement == SkillTargetDisplacement.None) ? normalLine : displacementLine;
		line.Select(sourceAvatarView.viewTrans, targetAvatarView.viewTrans, feedbackVelocity, 1, type, targetInfo.aerial);
	}

	public void RemoveFeedback()
	{
		toRemove = true;
		circle.Unselect(feedbackVelocity);
		// Both lines are unselected, which covers whichever one Initialize selected.
		normalLine.Unselect(feedbackVelocity);
		displacementLine.Unselect(feedbackVelocity);
	}

	private void UpdateDisplacement()
	{
	}

	private void UpdateCircle()
	{
	}

	private void UpdateCasting()
	{
		// The circle blinks while the skill is cast.
		skillCooldown = !skill.CanActivate;
		circle.SetBlinking(skill.IsCasting);
	}

	public void Update()
	{
		// The marker goes back to the pool only after removal and once the circle is hidden; until
		// then it does nothing.
		if (toRemove && circle.IsHidden)
		{
			pool.Return(this);
		}
		else if (!toRemove)
		{
			UpdateCasting();
		}
	}

	public void OnRetrieve(ExtendablePool<SkillTargetFeedback> pool)
	{
		this.pool = pool;
	}

	public void OnReturn()
	{
		skill = null;
	}
}
