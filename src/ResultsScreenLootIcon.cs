/*
 * One loot entry on the results screen: an amount or text, an item name, and a transition that
 * plays it in. Each Show method fills the texts and marks the icon as having content.
 * StartTransition plays only after one of them has run, so an icon never filled stays hidden. The
 * transition's end sets transitionEnded.
 */
using UnityEngine;


public class ResultsScreenLootIcon : MonoBehaviour
{
	public GUI3DTransition transition;

	public GUI3DObject lootIcon;
	public GUI3DObject secondaryIcon;
    public GUI3DObject flare;

    public GUI3DText lootText;
	public GUI3DText lootSecondaryText;
	public GUI3DText lootItemText;
	public GUI3DObject lootItemBg;

	public GUI3DObject lootIconNegativeAmount;
	public GameObject sageAvailable;

	public UnityEngine.Renderer boostBackground;
	public UnityEngine.Renderer boostForeground;
	
	public float lootWidth;

	bool transitionEnded = false;
    bool shouldShow = false;

	TutorialArrowTarget tutorialArrowTarget;

    public void Awake()
    {
        transition.AddEventListener<GUI3DOnTransitionEndEvent>(OnTransitionEndedEvent);
    }

    public void ShowPrize(PrizeData prizeData)
	{
		// The prize amount goes to the main text and the prize id to the item text.
		ShowText(prizeData.Amount.ToString(), prizeData.PrizeId);
	}

	public void StartTransition()
	{
        // Nothing has been set to show, so the transition is not played.
        if(!shouldShow)
            return;

		transition.StartTransition();
	}

	protected void OnTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
		transitionEnded = true;
	}

	public void ShowAmount(int amount)
	{
		shouldShow = true;
		lootText.Text = amount.ToString();
		// A negative amount swaps in the negative icon. Zero counts as non-negative, so 0 shows
		// the normal icon.
		lootIcon.SetVisible(amount >= 0);
		lootIconNegativeAmount.SetVisible(amount < 0);
	}

	public void ShowSecondaryIcon(string iconGroup, string iconSkin)
	{
	}

	public void ShowSecondaryText(string text, string itemName)
	{
		shouldShow = true;
		lootSecondaryText.Text = text;
		lootItemText.Text = itemName;
	}

    public void ShowText(string text, string itemName)
	{
		shouldShow = true;
		lootText.Text = text;
		lootItemText.Text = itemName;
	}

    public void SetTutorialArrowTargetId(string targetId)
    {
    }

    public void OnDrawGizmos()
    {
    }
}
