using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton holding two pools: one for health feedback and one for skill-target feedback.
/// </summary>
public class GameFeedbackManager : MonoBehaviorSingleton<GameFeedbackManager>
{
	/// <summary>
	/// Pairs a SkillTarget with the pooled feedback shown for it.
	/// </summary>
	private class SkillTargetEntry
	{
		public SkillTarget skillTarget;

		public SkillTargetFeedback feedback;
	}

	public SkillTargetFeedback feedbackPrefab;

	public AvatarHealthFeedback healthPrefab;

	private ExtendablePool<AvatarHealthFeedback> healthPool;

	private ExtendablePool<SkillTargetFeedback> pool;

	private SkillTargetInfo targetInfo;

	private List<SkillTargetEntry> currentSkillTargets;

	private SkillTargetEntry avatarSelfFeedback;

	private Avatar currentSelectedAvatar;

	protected override void Initialize()
	{
	}

	public void Update()
	{
	}

	private void UpdateSelectedAvatarFeedback()
	{
	}

	public void RemoveAll()
	{
	}

	private void UpdateTUI()
	{
	}
}
