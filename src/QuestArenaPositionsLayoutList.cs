/*
 * Lists an arena quest's tiers with rows pooled from a prefab resource. Show returns the active
 * rows, then takes one row per tier and names it after the tier id. A row is checked when the
 * player's won count reaches its WinAmount, and the first tier above that count gets the
 * background.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestArenaPositionsLayoutList : ScrollListLayout<QuestArenaPositionButton>
{
	private const string BUTTON_PREFAB = "GUI/Items/QuestArenaPositionButton";

	private Pool poolQuestArenaPositionButton;
	private QuestData questData;
	public List<QuestTemplateArenaTierData> allTiers;
	
	public override void Awake()
	{
		// The template is the prefab loaded from BUTTON_PREFAB, not a child.
		poolQuestArenaPositionButton = new Pool((GameObject)Resources.Load(BUTTON_PREFAB), transform);
	}
	
	public override void OnDisable()
	{
		foreach (QuestArenaPositionButton item in GetComponentsInChildren<QuestArenaPositionButton>(true))
		{
			// Only active rows go back, inactive ones included in the search.
			if (item.gameObject.activeSelf)
			{
				ReturnItem(item);
			}
		}
	}
	
	protected override void ReturnItem(QuestArenaPositionButton item)
	{
		poolQuestArenaPositionButton.Return(item.gameObject);
	}
	
	protected override void SetItemActive(QuestArenaPositionButton item, bool active)
	{
		item.gameObject.SetActive(active);
	}
	
	/// <summary>
	/// A row a tier, named after it: the tiers won are checked, and the next one to win has its
	/// background.
	/// </summary>
	public void Show(List<QuestTemplateArenaTierData> allTiers, QuestData questData)
	{
		this.allTiers = allTiers;
		this.questData = questData;
		// Called here to return the old rows before the new ones are taken.
		OnDisable();
		int wonCount = GameManager.Instance.LoginData.playerData.QuestProgress.GetWonCount(questData.Id);
		// First match in list order. Tiers of 1, 3 and 5 wins with 3 won checks 1 and 3 and gives
		// 5 the background; at 5 or more won, next is null and no row gets one.
		QuestTemplateArenaTierData next = allTiers.Find(tier => tier.WinAmount > wonCount);
		foreach (QuestTemplateArenaTierData tier in allTiers)
		{
			// Rows are taken from the pool directly, not through AddItem.
			QuestArenaPositionButton item = poolQuestArenaPositionButton.Retrieve().GetComponent<QuestArenaPositionButton>();
			item.gameObject.name = tier.Id;
			item.Init(tier, tier.WinAmount <= wonCount, tier == next);
		}
	}
}
