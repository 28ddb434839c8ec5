/*
 * Keeps the battle markers for the hero picked in the portraits panel. Each frame it compares the
 * picked hero with the last one and clears all markers on a change. It then asks that hero's
 * active skill for its targets, drops markers whose target left the list and adds pooled markers
 * for new ones. It also retrieves one health marker for the picked hero while none is shown.
 * Removed markers finish their own hide animation and return to their pools themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameFeedbackManager : MonoBehaviorSingleton<GameFeedbackManager>
{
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

	private AvatarHealthFeedback selectedHealthFeedback;

	protected override void Initialize()
	{
		healthPool = new ExtendablePool<AvatarHealthFeedback>(healthPrefab);
		pool = new ExtendablePool<SkillTargetFeedback>(feedbackPrefab);
		targetInfo = new SkillTargetInfo();
		currentSkillTargets = new List<SkillTargetEntry>();
	}

	public void Update()
	{
		UpdateSelectedAvatarFeedback();
		UpdateTUI();
	}

	private void UpdateSelectedAvatarFeedback()
	{
		// A marker each target of the selected hero's skill, kept while the target stays one.
		Avatar selected = (SimulationView.Instance.BattleSimulation != null) ? AvatarPortraitsPanel.selectedAvatar : null;
		// Without a running battle the selection counts as none, so leaving a battle clears every
		// marker.
		if (selected != currentSelectedAvatar)
		{
			RemoveAll();
			currentSelectedAvatar = selected;
		}
		// The target list is rebuilt every frame. A dead hero, or one without an active skill,
		// leaves it empty, which removes every skill marker in the loop below.
		targetInfo.Clear();
		if (currentSelectedAvatar != null && currentSelectedAvatar.IsAlive && currentSelectedAvatar.ActiveSkill != null)
		{
			currentSelectedAvatar.ActiveSkill.GetTargetInfo(targetInfo);
		}
		// The loop runs backwards so that RemoveAt does not skip the entry after a removed one.
		// Entries are matched by target object only, so a target whose other fields change keeps
		// its old marker.
		for (int i = currentSkillTargets.Count - 1; i >= 0; i--)
		{
			SkillTargetEntry entry = currentSkillTargets[i];
			if (!targetInfo.Exists(skillTarget => skillTarget.target == entry.skillTarget.target))
			{
				entry.feedback.RemoveFeedback();
				currentSkillTargets.RemoveAt(i);
			}
		}
		foreach (SkillTarget skillTarget in targetInfo)
		{
			// Only targets without a marker get one, so a target listed twice in the info gets a
			// single marker.
			if (!currentSkillTargets.Exists(entry => entry.skillTarget.target == skillTarget.target))
			{
				SkillTargetEntry entry = new SkillTargetEntry();
				entry.skillTarget = skillTarget;
				entry.feedback = pool.Retrieve();
				entry.feedback.Initialize(skillTarget, currentSelectedAvatar.ActiveSkill);
				currentSkillTargets.Add(entry);
			}
		}
	}

	public void RemoveAll()
	{
		foreach (SkillTargetEntry entry in currentSkillTargets)
		{
			entry.feedback.RemoveFeedback();
		}
		currentSkillTargets.Clear();
		// The health marker goes too, so the next selection retrieves a fresh one in UpdateTUI.
		if (selectedHealthFeedback != null)
		{
			selectedHealthFeedback.RemoveFeedback();
			selectedHealthFeedback = null;
		}
	}

	private void UpdateTUI()
	{
		// The selected hero shows its health and its skill's cooldown.
		if (currentSelectedAvatar != null && selectedHealthFeedback == null)
		{
			selectedHealthFeedback = healthPool.Retrieve();
			selectedHealthFeedback.Initialize((AvatarView)SimulationView.Instance.GetEntityView(currentSelectedAvatar.EntityId));
		}
	}
}
