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
	/// Static, so the entry passed to ShowScreen is still there when the screen's own instance
	/// initializes.
	/// </summary>
	private static MapNodeEntry mapNodeEntry;

	/// <summary>
	/// Time since the last tap; taps closer than MAX_DELAY_PER_HIT count toward the same series.
	/// </summary>
	private float hitTimeCounter = 0;
	private int hitCounter = 0;
	private int totalHitCounter = 0;
	private bool triggeredEnd = false;

	/// <summary>
	/// Number of taps needed to break the ice.
	/// </summary>
	private const int HITS_TO_UNLOCK = 6;
	/// <summary>
	/// Longest gap between taps, in seconds, for them to still count as one series.
	/// </summary>
	private const float MAX_DELAY_PER_HIT = 0.35f;
	/// <summary>
	/// Spacing between the rarity stars, in GUI units.
	/// </summary>
	private const int STAR_SEPARATION = 50;

	public static void ShowScreen(MapNodeEntry entry)
	{
	}

	private void Awake()
	{
	}

	private void OnInit(GUI3D gui)
	{
	}

	private void OnEndButtonPress(GUI3DOnPressEvent e)
	{
	}

	private void OnEndButtonRelease(GUI3DOnReleaseEvent e)
	{
	}

	private void HandleFrozenHeroResult(bool result, PrizeResult prizeResult)
	{
	}

	private void OnHeroShowCloseCallback(GUI3DPopup popup, GUI3DPopupManager.PopupResult positive)
	{
	}

	private void OnOKButtonClick(GUI3DOnReleaseEvent e)
	{
	}

	private void Refresh()
	{
	}

	public void Update()
	{
	}

	protected void UpdateRarity(int quantity)
	{
	}
}
