/*
 * One boost slot on the opponent screen, whose slot number is set on the component. Init stores
 * the click callback and finds the squad's active boost for that slot. Refresh shows that boost
 * through BoostGUI, or the add sign when there is none. Any click reports the slot.
 */
using UnityEngine;


public class SelectOpponentBoostGUI : BoostGUI {
	public int slot;

	public GUI3DObject addBoostSign;
	
	SelectOpponentScreen selectOpponentScreen;
	float nextUpdateTime = 0;

	private ActiveBoostData activeBoostData;
	
	System.Action<int> onBoostClick;

	public void Awake() {
		GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnClick);
	}

	public void Init(System.Action<int> onBoostClick, SquadData squad) {
		this.onBoostClick = onBoostClick;
		activeBoostData = squad.ActiveBoosts.Find(boost => boost.Slot == slot);
		Refresh();
    }
	
	protected override void OnClick(GUI3DOnReleaseEvent evt) {
		onBoostClick(slot);
    }
	
	/// <summary>
	/// The slot's active boost, or the add sign.
	/// </summary>
	void Refresh() {
		addBoostSign.gameObject.SetActive(activeBoostData == null);
		if (activeBoostData != null)
		{
			base.Init(BoostMasterList.Instance.GetEntry(activeBoostData.BoostId), null);
		}
    }
	
	public void Update() {
    }
	
	void UpdateTime() {
    }
}
