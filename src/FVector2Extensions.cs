using UnityEngine;
using DeterministicSimulation;

public static class FVector2Extensions
{
	// The simulation's plane is the view's ground: x stays x, y becomes z.
	public static Vector3 ToVector3(this FVector2 v)
	{
		return new Vector3(v.x.ToFloat(), 0, v.y.ToFloat());
	}
}
