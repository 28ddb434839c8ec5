/*
 * An interactive GUI element holding a list of GUI3DObject items. It has settings for direction
 * (IsVertical), spacing between items, and an acceleration factor of 0.1 by default, along with a
 * current speed, a dragging flag and hooks for drag, release and cancelled drag.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI3DListSlider : GUI3DInteractiveObject 
{
	public bool IsVertical;
	public float SpaceBetweenItems;
	public float AccelFactor = 0.1f;
	
	private float currentSpeed = 0;
	
	private List<GUI3DObject> items;
		
	private bool dragging = false;
			
	protected override void Awake () 
	{
	}
	
	public  override void OnEnable ()
	{
	}
	
	private void Refresh()
	{		
		
	}
	
	private void Update()
	{		

	}		

	public override void OnDrag(Vector3 relativePosition) 
	{						
		
	}
	
	public override void OnRelease ()
	{			
		
	}
	
	public override void OnCancelDrag() 
	{
		
	}	
	
	public void AddItem(GUI3DObject item)
	{				
		
	}
	
	public void RelocateItems()
	{
		
	}
}
