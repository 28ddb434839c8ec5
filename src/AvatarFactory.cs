/*
 * A singleton that loads an avatar's asset bundle, passing only the avatar id and the callback on
 * to AssetBundleManager.
 */
using System;
using UnityEngine;

public class AvatarFactory : MonoBehaviorSingleton<AvatarFactory>
{
	const string AVATAR_PREFAB_PATH = "Heroes/Prefabs";

	public GameObject[] haloPrefabs;

    public void DownloadAssetBundles(string avatarId, HeroQuality quality, bool showWeapon, Action<bool, string, AssetBundle> callback) { AssetBundleManager.Instance.LoadAssetBundle(avatarId, callback); }
}
