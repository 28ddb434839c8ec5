/*
 * Holds a text and a resource id for an inventory entry; OnEnable does nothing.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour
{
	public GUI3DText text;
	public string resourceId;

	public void OnEnable()
	{
	}
}
