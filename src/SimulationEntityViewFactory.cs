/*
 * Singleton component holding one flag, useSimpleDebug; no behaviour is defined here.
 */
using UnityEngine;

public class SimulationEntityViewFactory : MonoBehaviorSingleton<SimulationEntityViewFactory>
{
	public bool useSimpleDebug;
}
