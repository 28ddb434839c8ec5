/// <summary>
/// Serializable pair of asset id strings: a reference sound source and a sound effect.
/// </summary>
[System.Serializable]
public class SoundPropDynamic
{
	public string referenceSoundSourceAssetId;
	public string SoundEffectAssetId;
}
