/*
 * Shows the fusions the player's sage tower level allows and hands the chosen one to a delegate
 * set beforehand. OnGui3dInit keeps master entries whose required level is at most the tower's.
 * For example, level 3 shows entries needing levels 1 to 3. A click calls the delegate, then goes
 * back to the sage tower just as the close button does.
 */
using UnityEngine;

using System.Collections.Generic;

public class SelectFusionScreen : MonoBehaviour
{
	public delegate void FusionSelectedDelegate(AvatarCombinationEntry entry);

	public const string GUI_NAME = "SelectFusion";
	private const string SHOW_SAGE_TOWER_TRANSITION = "ShowSageTower";

	public GUI3DButton closeButton;
    public SelectFusionLayoutList selectFusionList;

    GUI3D gui3d;

    /// <summary>
    /// Shared by every instance and cleared before each fill, so each opening lists only the
    /// current matches.
    /// </summary>
    static List<AvatarCombinationEntry> tmpList = new List<AvatarCombinationEntry>();

	static FusionSelectedDelegate onFusionSelectedAction = null;
	public static void SetOnFusionSelectedDelegate(FusionSelectedDelegate onFusionSelectedAction)
	{
		SelectFusionScreen.onFusionSelectedAction = onFusionSelectedAction;
	}

	public void Awake()
	{
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}

	void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition(SHOW_SAGE_TOWER_TRANSITION);
	}
	
	public void OnDisable()
	{
	}

	protected virtual void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		int level = GameManager.Instance.LoginData.playerData.Buildings.SageTower.Level;
		tmpList.Clear();
		tmpList.AddRange(AvatarCombinationMasterList.Instance.GetEntries().FindAll(entry => entry.SageTowerLevel <= level));
		selectFusionList.Show(tmpList, OnFusionClicked);
	}

    void OnFusionClicked(AvatarCombinationEntry entry)
	{
		// SetOnFusionSelectedDelegate must have been called before a fusion can be clicked.
		onFusionSelectedAction(entry);
		GUI3DManager.Instance.ExecuteTransition(SHOW_SAGE_TOWER_TRANSITION);
	}

	public void Update()
	{
    }
    
}
