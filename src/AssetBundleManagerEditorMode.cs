/// <summary>
/// Asset sources to choose among: web, local prefabs, or uncompressed or compressed local bundles.
/// </summary>
public enum AssetBundleManagerEditorMode
{
	UseWeb = 0,
	UseLocalPrefabs,
	UseLocalBundlesUncompressed,
	UseLocalBundlesCompressed,
}
