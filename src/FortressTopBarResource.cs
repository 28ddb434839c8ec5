using UnityEngine;

/// <summary>
/// An amount of one resource (gold or gems) in the fortress' top bar, with its buy button.
/// </summary>
public class FortressTopBarResource : MonoBehaviour
{
	public GUI3DText amountText;
	public GUI3DButton buyButton;

	public void SetAmount(int amount)
	{
		amountText.Text = amount.ToString();
	}
}
