/*
 * Single-player level data: each SinglePlayerEntry holds campaign and map ids, positions,
 * repetitions, enemy level points, a prize and an array of EnemiesWave. EnemiesWave.Parse builds
 * one wave from text, and that wave's number is left at 0.
 */
using DeterministicSimulation;
using System;
using System.Runtime.CompilerServices;

public class EnemiesWave
{
	public KeyValueCollection Enemies;
	public int WaveNumber;

	/// <summary>
	/// Reads a wave from data as "avatarId:level" pairs split by semicolons.
	/// </summary>
	public static EnemiesWave Parse(string text)
	{
		// Semicolons become commas before KeyValueCollection.Parse sees the text, so "a:1;b:2"
		// reaches it as "a:1,b:2". A null text throws NullReferenceException at Replace, and the
		// wave number is always 0 unless a caller later sets the public WaveNumber.
		return new EnemiesWave(0, KeyValueCollection.Parse(text.Replace(';', ',')));
	}

	public EnemiesWave(int waveNumber, KeyValueCollection enemies)
	{
		WaveNumber = waveNumber;
		Enemies = enemies;
	}
}
[Serializable]
public class SinglePlayerEntry : MasterListEntry
{
	public string CampaignId
	{
		get;
		protected set;
	}
	public SinglePlayerDotType DotType
	{
		get;
		protected set;
	}
	public string Name
	{
		get;
		protected set;
	}
	public string Description
	{
		get;
		protected set;
	}
	public int Repetitions
	{
		get;
		protected set;
	}
	public int EnemyLevelPoints
	{
		get;
		protected set;
	}
	public string MapId
	{
		get;
		protected set;
	}
	public IntVector3 Position
	{
		get;
		protected set;
	}
	public IntVector3 HeroMapOffset
	{
		get;
		protected set;
	}
	public EnemiesWave[] Waves
	{
		get;
		protected set;
	}
	public ServerPrizeData ServerPrize
	{
		get;
		protected set;
	}
	public string ResourceId
	{
		get;
		protected set;
	}
	public string TavernHeroUnlock
	{
		get;
		protected set;
	}
}
