using UnityEngine;


public class SelectBoostScreen : MonoBehaviour
{
	public const string GUI_NAME = "SelectBoost";

	public GUI3DButton closeButton;
	public GUI3DButton okButton;
	public SelectBoostLayoutList selectBoostList;
    public GUI3DButton openShopButton;
	public GUI3DLayout layout;
	public GUI3DText autoCloseTimeText;

	GUI3D gui3d;

	/// <summary>
	/// Static, so SetConfiguration must be called before the screen opens.
	/// </summary>
	static int slot;
	/// <summary>
	/// Zero means the screen never closes on its own.
	/// </summary>
	static float autoCloseTime = 0;
	BoostEntry selectedBoostEntry;
    
	public static void SetConfiguration(int slot, float autoCloseTime = 0)
	{
	}
    
	public void Awake()
	{
	}
    
    private void OnOpenShopClick(GUI3DOnReleaseEvent evt)
	{

	}
	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{

	}

	public void OnDisable()
	{
	}

	protected void OnInit(GUI3D g)
	{
	}

	void UpdateBoostsList()
	{
	}

	public void Update()
	{
	}

	void UpdateAutoClose()
	{
	}

	void OnBoostClicked(BoostEntry boostEntry)
	{
	}

	void OnConfirmPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}
}
