using UnityEngine;


/// <summary>
/// Boost slot on the opponent screen. It shows the active boost and its remaining time, or an add
/// sign.
/// </summary>
public class SelectOpponentBoostGUI : BoostGUI {
	public int slot;

	public GUI3DObject addBoostSign;
	
	SelectOpponentScreen selectOpponentScreen;
	/// <summary>
	/// The remaining time is redrawn only after this time, not every frame.
	/// </summary>
	float nextUpdateTime = 0;

	private ActiveBoostData activeBoostData;
	
	System.Action<int> onBoostClick;

	public void Init(System.Action<int> onBoostClick, SquadData squad) {
    }
	
	protected override void OnClick(GUI3DOnReleaseEvent evt) {
    }
	
	void Refresh() {
    }
	
	public void Update() {
    }
	
	void UpdateTime() {
    }
}
