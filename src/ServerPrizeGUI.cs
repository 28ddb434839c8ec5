using UnityEngine;

/// <summary>
/// A prize as the server defines it: its amount and its kind.
/// </summary>
public class ServerPrizeGUI : MonoBehaviour
{
	public GUI3DText amountText;
	public GUI3DText typeText;

	public void Show(ServerPrizeData prize)
	{
		amountText.Text = prize.PrizeAmount.ToString();
		typeText.Text = prize.PrizeType.ToString();
	}
}
