using UnityEngine;

/// <summary>
/// Pooled target feedback made of a displacement line, a normal line and a circle.
/// </summary>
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

	/// <summary>
	/// targetInfo here is a SkillTarget, the same type as the field, not the manager's
	/// SkillTargetInfo.
	/// </summary>
	public void Initialize(SkillTarget targetInfo, Skill skill)
	{
	}

	public void RemoveFeedback()
	{
	}

	private void UpdateDisplacement()
	{
	}

	private void UpdateCircle()
	{
	}

	private void UpdateCasting()
	{
	}

	public void Update()
	{
	}

	public void OnRetrieve(ExtendablePool<SkillTargetFeedback> pool)
	{
	}

	public void OnReturn()
	{
	}
}
