using UnityEngine;

/// <summary>
/// Pooled pair of GameFeedback bars, one for health and one for cooldown.
/// </summary>
public class AvatarHealthFeedback : MonoBehaviour, PoolableObject<AvatarHealthFeedback>
{
	public GameFeedback healthFeedback;

	public GameFeedback cooldownFeedback;

	public float feedbackVelocity;

	private AvatarView avatarView;

	/// <summary>
	/// These flags start false on a new instance. A pooled instance keeps whatever values it had
	/// unless they are reset.
	/// </summary>
	private bool alive;

	private bool toRemove;

	private bool skillCooldown;

	private ExtendablePool<AvatarHealthFeedback> pool;

	public void Initialize(AvatarView avatarView)
	{
	}

	public void RemoveFeedback()
	{
	}

	public void Update()
	{
	}

	private void UpdateCooldown()
	{
	}

	public void OnRetrieve(ExtendablePool<AvatarHealthFeedback> pool)
	{
	}

	public void OnReturn()
	{
	}
}
