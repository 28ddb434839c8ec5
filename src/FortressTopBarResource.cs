using UnityEngine;

/// <summary>
/// An amount of one resource (gold or gems) in the fortress' top bar.
/// </summary>
public class FortressTopBarResource : MonoBehaviour
{
	public GUI3DText amountText;

	public void SetAmount(int amount)
	{
		amountText.Text = amount.ToString();
	}
}
