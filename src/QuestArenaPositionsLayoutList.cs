using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pooled scroll list of arena tiers, with questData for won and current state.
/// </summary>
public class QuestArenaPositionsLayoutList : ScrollListLayout<QuestArenaPositionButton>
{
	private Pool poolQuestArenaPositionButton;
	private QuestData questData;
	public List<QuestTemplateArenaTierData> allTiers;
	
	public override void Awake()
	{
	}
	
	public override void OnDisable()
	{
	}
	
	protected override void ReturnItem(QuestArenaPositionButton item)
	{
	}
	
	protected override void SetItemActive(QuestArenaPositionButton item, bool active)
	{
	}
	
	public void Show(List<QuestTemplateArenaTierData> allTiers, QuestData questData)
	{
	}
}
