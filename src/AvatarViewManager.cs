using UnityEngine;

/// <summary>
/// Makes avatar views: the avatar view prefab with the model that an AvatarViewEntry names.
/// </summary>
public class AvatarViewManager
{
	private const string AVATAR_VIEW_PREFAB = "Views/AvatarView";

	public AvatarView CreateAvatarView(AvatarViewEntry entry)
	{
		AvatarView avatarView = ((GameObject)Object.Instantiate(Resources.Load(AVATAR_VIEW_PREFAB))).GetComponent<AvatarView>();
		GameObject model = Object.Instantiate(ResourceManager.GetInstance().LoadAsset<GameObject>(entry.ModelBundle, entry.Model));
		model.transform.SetParent(avatarView.viewTrans);
		return avatarView;
	}
}
