/*
 * Screen where the player thaws and then releases a hero held at a map node. ShowScreen stores the
 * node in a static field before running the transition, and every handler reads that node. Refresh
 * runs on init and every frame from Update, and derives the state from the player's progress for
 * the node. With no progress, OK asks the server to start the thaw. While thawing, the bar and
 * time left show. Once thawed, the end button takes taps, and a fast series of HITS_TO_UNLOCK taps
 * sends EndFrozenHero once, guarded by triggeredEnd, until HandleFrozenHeroResult shows the hero
 * or allows another try.
 */
using System;
using UnityEngine;

public class FrozenHeroScreen : MonoBehaviour
{
	public static string GUI_NAME = "FrozenHero";

	public SoundPropDynamic tapSound;
	public SoundPropDynamic breakSound;
	public GameObject modelContainer;
	public Renderer[] modelRenderers;
	public ParticleSystem iceParticles;
	public GUI3DText tapToRelease;
	public GUI3DText releasingText;
	public GUI3DButton okButton;
	public GUI3DButton endButton;
	public GUI3DButton closeButton;
	public GUI3DText heroDescription;
	public GUI3DText heroQuality;
	public GUI3DObject[] stars;
	public GUI3DText progressText;
	public GUI3DProgressBar progressBar;
	public GUI3DObject progressBarBg;
	public GUI3DObject processing;

	private GUI3D gui3d;
	/// <summary>
	/// Static so ShowScreen can set it before the screen instance is initialised; every handler
	/// below reads it.
	/// </summary>
	private static MapNodeEntry mapNodeEntry;

	/// <summary>
	/// Seconds since the last tap, grown in Update and reset by each press; hitCounter counts the
	/// taps of the current fast series.
	/// </summary>
	private float hitTimeCounter = 0;
	private int hitCounter = 0;
	private int totalHitCounter = 0;
	/// <summary>
	/// True from the release request until a refused answer; it blocks a second request and
	/// switches the texts in Refresh.
	/// </summary>
	private bool triggeredEnd = false;

	private const int HITS_TO_UNLOCK = 6;
	/// <summary>
	/// Longest pause, in seconds, between taps of one series. Taps 0.2 s apart keep counting, while
	/// a 0.5 s gap restarts the count at 1.
	/// </summary>
	private const float MAX_DELAY_PER_HIT = 0.35f;
	/// <summary>
	/// Horizontal distance between neighbouring stars in UpdateRarity.
	/// </summary>
	private const int STAR_SEPARATION = 50;
	private const string SHOW_FROZEN_HERO_TRANSITION = "ShowFrozenHero";

	public static void ShowScreen(MapNodeEntry entry)
	{
		mapNodeEntry = entry;
		GUI3DManager.Instance.ExecuteTransition(SHOW_FROZEN_HERO_TRANSITION, true);
	}

	private void Awake()
	{
		okButton.AddEventListener<GUI3DOnReleaseEvent>(OnOKButtonClick);
		endButton.AddEventListener<GUI3DOnPressEvent>(OnEndButtonPress);
		endButton.AddEventListener<GUI3DOnReleaseEvent>(OnEndButtonRelease);
	}

	/// <summary>
	/// The node's prize hero, with the quality it comes with.
	/// </summary>
	private void OnGui3dInit(GUI3D gui)
	{
		gui3d = gui;
		hitCounter = 0;
		triggeredEnd = false;
		ServerPrizeData prize = mapNodeEntry.ServerPrize;
		heroDescription.Text = AvatarMasterList.Instance.GetEntry(prize.PrizeId).Name;
		// PrizeMinQuality counts from 1 while the enum is cast from 0, so quality 1 gives
		// HeroQuality value 0; the same number sets how many stars show.
		heroQuality.Text = ((HeroQuality)(prize.PrizeMinQuality - 1)).ToString();
		UpdateRarity(prize.PrizeMinQuality);
		Refresh();
	}

	/// <summary>
	/// A tap after a longer pause starts a new series.
	/// </summary>
	private void OnEndButtonPress(GUI3DOnPressEvent e)
	{
		if (hitTimeCounter > MAX_DELAY_PER_HIT)
		{
			hitCounter = 0;
		}
		hitTimeCounter = 0;
		hitCounter++;
		// With HITS_TO_UNLOCK 6, taps 1 to 5 of a series play the tap sound, and the sixth and
		// later play the break sound.
		SoundController.GetInstance().PlayPoolableSound(hitCounter < HITS_TO_UNLOCK ? tapSound : breakSound, audio, false, true, PoolableSoundType.MEDIUM, false);
	}

	private void OnEndButtonRelease(GUI3DOnReleaseEvent e)
	{
		// Checked on release, so the unlocking tap completes only when let go; triggeredEnd stops
		// further releases from sending a second request while one is pending.
		if (hitCounter >= HITS_TO_UNLOCK && !triggeredEnd)
		{
			triggeredEnd = true;
			GameServer.Instance.EndFrozenHero(mapNodeEntry, GameServer.Instance.ServerTime, HandleFrozenHeroResult);
		}
	}

	/// <summary>
	/// A refused release can be tried again.
	/// </summary>
	private void HandleFrozenHeroResult(bool result, PrizeResult prizeResult)
	{
		// A success keeps triggeredEnd set so no second release is sent; a failure clears it and
		// the tap count, so the player must tap a full series again.
		triggeredEnd = result;
		hitCounter = 0;
		if (result)
		{
			HeroShowPopup.Show(prizeResult.heroes[0], OnHeroShowCloseCallback);
		}
	}

	private void OnHeroShowCloseCallback(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		GameManager.Instance.ShowFortress();
	}

	private void OnOKButtonClick(GUI3DOnReleaseEvent e)
	{
		// Refresh runs whatever the answer; Update keeps refreshing every frame as well.
		GameServer.Instance.StartFrozenHero(mapNodeEntry, GameServer.Instance.ServerTime, ok => Refresh());
	}

	/// <summary>
	/// Not started: OK starts the thaw. Thawing: its progress and time left. Thawed: taps on the ice
	/// release the hero.
	/// </summary>
	private void Refresh()
	{
		FrozenHeroNodeData node = GameManager.Instance.LoginData.playerData.FrozenHeroProgress.GetNode(mapNodeEntry.Id);
		// Before the thaw starts, node is null and the node's full thaw time shows. During the
		// thaw, the time left is clamped at 0. E.g. a thaw time of 3600 with 900 seconds left
		// gives progress 1 - 900/3600 = 0.75.
		int secondsLeft = (node != null) ? Mathf.Max(0, node.EndTime - GameServer.Instance.ServerTime) : mapNodeEntry.EndTime;
		// Thawing only when started and time remains; a started node at 0 seconds counts as
		// thawed.
		bool thawing = node != null && secondsLeft > 0;
		okButton.gameObject.SetActive(node == null);
		progressBarBg.gameObject.SetActive(thawing);
		progressBar.Progress = 1 - (float)secondsLeft / mapNodeEntry.EndTime;
		progressText.Text = TimeSpan.FromSeconds(secondsLeft).ToString();
		endButton.SetEnable(node != null && !thawing);
		tapToRelease.gameObject.SetActive(node != null && !thawing && !triggeredEnd);
		releasingText.gameObject.SetActive(triggeredEnd);
		processing.gameObject.SetActive(triggeredEnd);
	}

	public void Update()
	{
		hitTimeCounter += Time.deltaTime;
		Refresh();
	}

	/// <summary>
	/// The first quantity stars show, centred.
	/// </summary>
	protected void UpdateRarity(int quantity)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].gameObject.SetActive(i < quantity);
			// Centres the row on x = 0. With 3 stars the offsets are -1, 0 and 1 times
			// STAR_SEPARATION, that is -50, 0 and 50. Hidden stars are placed too but stay
			// inactive.
			stars[i].transform.localPosition = new Vector3((i - (quantity - 1) * 0.5f) * STAR_SEPARATION, 0, 0);
		}
	}
}
