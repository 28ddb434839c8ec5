/*
 * Announces a quest: the title and description come from the QuestData passed as the first
 * parameter, the time left refreshes once a second, and the open button closes the popup with a
 * positive result before going to the quest's screen.
 */
using System;
using UnityEngine;

public class NewQuestPopup : MonoBehaviour
{
	public const string POPUP_NAME = "NewQuestPopup";

	GUI3DPopup popup;
	
	public GUI3DText titleText;
	public GUI3DText descriptionText;
	public GUI3DText timeText;
	public GUI3DButton openQuestButton;
	
	QuestData questData;
	
	float nextQuestTimeUpdate = 0.0f;
		
	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		openQuestButton.AddEventListener<GUI3DOnReleaseEvent>(OnOpenQuestClick);
	}
	
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		questData = (QuestData)Params[0];
		titleText.Text = questData.Template.Name;
		descriptionText.Text = questData.Template.Description;
	}

	public void Update()
	{
		if (Time.time >= nextQuestTimeUpdate)
		{
			UpdateTime();
		}
	}

	private void UpdateTime()
	{
		// TimeSpan formatting: 3725 seconds shows as "01:02:05".
		timeText.Text = TimeSpan.FromSeconds(questData.GetSecondsLeft(GameServer.Instance.ServerTime)).ToString();
		nextQuestTimeUpdate = Time.time + 1;
	}

	private void OnOpenQuestClick(GUI3DOnReleaseEvent evt)
	{
		popup.Close(GUI3DPopupManager.PopupResult.Positive);
		questData.Template.GoQuestScreen(false);
	}
}
