/*
 * One arena tier row: the tier's win amount, a check when won, the tier's server prize, and a
 * background when asked for.
 */
using UnityEngine;

public class QuestArenaPositionButton : GUI3DObject
{
	public GUI3DText wonAmountText;
	public GUI3DObject checkIcon;
	public ServerPrizeGUI prizeGUI;
	public GUI3DObject[] alphaObjects;
	public GUI3DObject background;

	public void Init(QuestTemplateArenaTierData tierData, bool won, bool showBackground)
	{
		wonAmountText.Text = tierData.WinAmount.ToString();
		checkIcon.gameObject.SetActive(won);
		prizeGUI.Show(tierData.ServerPrize);
		background.gameObject.SetActive(showBackground);
	}
}
