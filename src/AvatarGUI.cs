/*
 * Base MonoBehaviour for an avatar's GUI. Its Unity callbacks and avatar hooks (hide, XP animation
 * start and end, model update, level-up) are all empty virtual methods that a subclass can
 * override one by one.
 */
using UnityEngine;

public class AvatarGUI : MonoBehaviour
{
	protected virtual void Awake()
	{
	}

	protected virtual void OnDisable()
	{
	}

	public virtual void Hide()
	{
	}

	public virtual void Update()
	{
	}

	protected virtual void OnPlayWonXpAnimationStarted()
	{
	}

	protected virtual void OnPlayWonXpAnimationEnded()
	{
	}

	protected virtual void OnModelUpdated()
	{
	}

	protected virtual void OnLevelUp()
	{
	}
}
