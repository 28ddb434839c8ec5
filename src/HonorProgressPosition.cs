/*
 * A marker on the honor progress timeline for the player or a friend. Initialize writes the signed
 * change between the two point totals and the badge for the new total, and for a marker flagged as
 * a friend also the friend's name. HonorProgressPrizeGUI adds an arrow and a blinker to a server
 * prize entry.
 */
using UnityEngine;

public class HonorProgressPosition : MonoBehaviour
{
	public AnimationCurve curve;
	
	//for the position to position slide position, so it makes de jump effect when we are going to jump more than 2 increments
	public AnimationCurve scaleCurve;
	public GUI3DObjectBlinker[] blinkers;
	public HonorBadgeGUI badgeGUI;
	public GUI3DObject tipObject;
	public GUI3DText friendName;
	public GUI3DObject avatarImage;
	public GUI3DText incrementalText;
	
	/// <summary>
	/// Set on the object; only when it is true does Initialize write the name.
	/// </summary>
	public bool friend;
	
	public GUI3DTransition transition;
	
	private enum State { Waiting, Sliding, Idle };
	
	private CounterTimer timer;
	private int fromPixels, toPixels, fromHP, toHP, increment;
	private int originalHeight;
	private SoundChannel loopChannel;
	private PlayerAvatarRequest imageRequest;
	
	State currentState = State.Idle;

	public void Awake()
	{
	}
	
	public void OnDisable()
	{
	}

	private void DisableLoopSound()
	{
	}

	private void OnAvatarImageLoaded(Texture2D t)
	{
	}
	
	public void ShowTip(bool show)
	{
	}

	public void Initialize(int previousHonorPoints, int newHonorPoints, int increment, int fromPixels, int toPixels, string friendPlayerId = null, string friendPlayerName = null)
	{
		// The points the battle moved, and the badge they reach.
		incrementalText.Text = (newHonorPoints - previousHonorPoints).ToString("+0;-0;0");
		// The badge title comes from the new total, not the previous one.
		badgeGUI.Show(newHonorPoints, increment, true, false);
		if (friend)
		{
			friendName.Text = friendPlayerName;
		}
	}

	private void UpdateWaiting()
	{
	}

	private void UpdateIdle()
	{
	}

	private void UpdateSliding()
	{
	}

	public void Update()
	{
	}
	
	private void OnTransitionEnd(GUI3DOnTransitionEndEvent evt)
	{
	}
}

public class HonorProgressPrizeGUI : ServerPrizeGUI
{
	public GUI3DObject arrow;
	public GUI3DObjectBlinker blinker;
	
	private bool blinking = false;

	public void ShowArrow(bool show)
	{
	}
	
	public void Blink()
	{
	}

	public void StopBlink()
	{		
	}
}
