using UnityEngine;

using System.Collections.Generic;

public class SelectFusionScreen : MonoBehaviour
{
	public delegate void FusionSelectedDelegate(AvatarCombinationEntry entry);

	public const string GUI_NAME = "SelectFusion";

	public GUI3DButton closeButton;
    public SelectFusionLayoutList selectFusionList;

    GUI3D gui3d;

    /// <summary>
    /// Static scratch list that is reused to avoid allocations, so it must not be kept between
    /// calls.
    /// </summary>
    static List<AvatarCombinationEntry> tmpList = new List<AvatarCombinationEntry>();

	/// <summary>
	/// Static callback, which must be set before the screen opens.
	/// </summary>
	static FusionSelectedDelegate onFusionSelectedAction = null;
	public static void SetOnFusionSelectedDelegate(FusionSelectedDelegate onFusionSelectedAction)
	{
	}

	public void Awake()
	{
	}

	void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	public void OnDisable()
	{
	}

	protected virtual void OnGui3dInit(GUI3D g)
	{
	}

    void OnFusionClicked(AvatarCombinationEntry entry)
	{
	}

	public void Update()
	{
    }
    
}
