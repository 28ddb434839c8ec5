/*
 * Display record for an avatar at one HeroQuality: model, model bundle and portrait names, keyed
 * by AvatarId with the AvatarEntry object beside it.
 */
using System;

[Serializable]
public class AvatarViewEntry : MasterListEntry
{
	public AvatarEntry Avatar;
	public string AvatarId
	{
		get;
		protected set;
	}
	public HeroQuality Quality
	{
		get;
		protected set;
	}
	public string Model
	{
		get;
		protected set;
	}
	public string ModelBundle
	{
		get;
		protected set;
	}
	public string Portrait
	{
		get;
		protected set;
	}
}
