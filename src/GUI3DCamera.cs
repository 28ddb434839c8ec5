/*
 * Implements IGUI3DAutoAdjustable for the GUI camera, with a clear-flags setting and fields for an
 * orthographic size, two rects and a GUI3DAdjustScale.
 */
using UnityEngine;

public class GUI3DCamera : MonoBehaviour, IGUI3DAutoAdjustable
{
	public CameraClearFlags ClearFlags;

	private float originalOrthoSize = 0;
	private Rect originalPixelRect;
	private Rect originalRect;

	private GUI3DAdjustScale adjustScale;

	void Awake()
	{
	}

	public void Init()
	{
		
	}

	public void ResetValues()
	{
			
	}

	public void AutoAdjustByResolution()
	{
		
	}
	
	public void AutoAdjustByResolution(GUI3DAdjustScale adjustScale)
	{
		
	}
}
