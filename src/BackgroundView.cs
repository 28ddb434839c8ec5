/*
 * MonoBehaviour for the map background, with an Init entry point that receives the WorldMap.
 */
using UnityEngine;

public class BackgroundView : MonoBehaviour
{
	public void Init(WorldMap worldMap)
	{
	}
}
