using UnityEngine;

/// <summary>
/// Popup that announces a new quest with a countdown.
/// </summary>
public class NewQuestPopup : MonoBehaviour
{
	GUI3DPopup popup;
	
	public GUI3DText titleText;
	public GUI3DText descriptionText;
	public GUI3DText timeText;
	public GUI3DButton openQuestButton;
	
	QuestData questData;
	
	/// <summary>
	/// Zero makes the first Update refresh the time at once.
	/// </summary>
	float nextQuestTimeUpdate = 0.0f;
		
	public void Awake()
	{
	}
	
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}

	public void Update()
	{
	}

	private void UpdateTime()
	{
	}

	private void OnOpenQuestClick(GUI3DOnReleaseEvent evt)
	{
	}
}
